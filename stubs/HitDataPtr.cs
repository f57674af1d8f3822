// Stand-in for the missing native engine: the HitDataPtr natives that the managed code calls.
// A body that still throws NotImplementedException belongs to a job issue that is not done yet.
using System;
public partial struct HitDataPtr
{
    public static unsafe int GetStructure(CHitData* a0)
    {
        throw new NotImplementedException();
    }

    public static unsafe sbyte* GetStructurePointer(int a0)
    {
        throw new NotImplementedException();
    }

}
