// Stand-in for the missing native engine: the engine's classes as the managed code names them by
// their C++ namespaces (calibration::, Peak::, Peak::Finder::, Point::) and the member functions it
// calls on a CPeak. Each forwards to the operation that Module1 names.
using System;

namespace calibration
{
    public struct CCalibrationData
    {
        public static unsafe int GetTargetIonRatioCount(global::CCalibrationData* data)
        {
            throw new NotImplementedException();
        }

        public static unsafe CIonRatioTable* GetTargetIonRatio(global::CCalibrationData* data, int index)
        {
            throw new NotImplementedException();
        }
    }

    public struct CCalibrationFile
    {
        public static unsafe void Destroy(global::CCalibrationFile* file)
        {
            throw new NotImplementedException();
        }
    }
}

namespace Peak
{
    public struct CPeak
    {
        public static unsafe void* GetMassSpectrum(CHitData* hit)
        {
            throw new NotImplementedException();
        }

        public static unsafe int GetSynonymCount(CHitData* hit)
        {
            throw new NotImplementedException();
        }

        public static unsafe Point.CStringID* GetSynonym(CHitData* hit, int index)
        {
            throw new NotImplementedException();
        }
    }

    namespace Finder
    {
        public struct CPeakFinder
        {
            public static unsafe int GetPointCount(void* spectrum)
            {
                throw new NotImplementedException();
            }

            public static unsafe void* GetPoint(void* spectrum, int index)
            {
                throw new NotImplementedException();
            }

            public static unsafe double GetMass(void* point)
            {
                throw new NotImplementedException();
            }

            public static unsafe double GetIntensity(void* point)
            {
                throw new NotImplementedException();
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
            throw new NotImplementedException();
        }
    }
}

public partial struct CPeak
{
    public unsafe int GetLibraryHitCount()
    {
        throw new NotImplementedException();
    }

    public unsafe CHitData* GetLibraryHit(int index)
    {
        throw new NotImplementedException();
    }
}
