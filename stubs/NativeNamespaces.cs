// Stand-in for the missing native engine: the engine's classes as the managed code names them by
// their C++ namespaces (calibration::, Peak::, Peak::Finder::, Point::) and the member functions it
// calls on a CPeak. Each forwards to the operation that Module1 names.

namespace calibration
{
    public struct CCalibrationData
    {
        public static unsafe int GetTargetIonRatioCount(global::CCalibrationData* data)
        {
            return Module1.CCalibrationData_GetTargetIonRatioCount(data);
        }

        public static unsafe CIonRatioTable* GetTargetIonRatio(global::CCalibrationData* data, int index)
        {
            return Module1.CCalibrationData_GetTargetIonRatio(data, index);
        }
    }

    public struct CCalibrationFile
    {
        public static unsafe void Destroy(global::CCalibrationFile* file)
        {
            Module1.CCalibrationFile_Destroy(file);
        }
    }
}

namespace Peak
{
    // A hit's spectrum is the hit block itself (its <Point> elements); a synonym is the block of one
    // of its <Synonym> elements (QuanDocuments.cs).
    public struct CPeak
    {
        public static unsafe void* GetMassSpectrum(CHitData* hit)
        {
            return hit;
        }

        public static unsafe int GetSynonymCount(CHitData* hit)
        {
            return QuanDocuments.Count(hit, "Synonym");
        }

        public static unsafe Point.CStringID* GetSynonym(CHitData* hit, int index)
        {
            return (Point.CStringID*)QuanDocuments.Child(hit, "Synonym", index);
        }
    }

    namespace Finder
    {
        // A spectrum is a block whose <Point Mass Intensity/> elements are its points.
        public struct CPeakFinder
        {
            public static unsafe int GetPointCount(void* spectrum)
            {
                return QuanDocuments.Count(spectrum, "Point");
            }

            public static unsafe void* GetPoint(void* spectrum, int index)
            {
                return QuanDocuments.Child(spectrum, "Point", index);
            }

            public static unsafe double GetMass(void* point)
            {
                return QuanDocuments.Number(point, "Mass");
            }

            public static unsafe double GetIntensity(void* point)
            {
                return QuanDocuments.Number(point, "Intensity");
            }
        }
    }
}

namespace Point
{
    public struct CStringID
    {
        public static unsafe char* GetBuffer(CStringID* id)
        {
            return NativeObjects.Chars(QuanDocuments.Element(id).Value);
        }
    }
}

// The peak is the struct in native memory that the member is called on.
public partial struct CPeak
{
    public unsafe int GetLibraryHitCount()
    {
        fixed (CPeak* self = &this)
        {
            return Module1.CPeak_GetLibraryHitCount(self);
        }
    }

    public unsafe CHitData* GetLibraryHit(int index)
    {
        fixed (CPeak* self = &this)
        {
            return Module1.CPeak_GetLibraryHit(self, index);
        }
    }
}
