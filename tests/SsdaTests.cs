/*
 * Checks file headers and instrument-method files kept in structured storage. It covers a Header's
 * counters, cloning and version stamp, creating, editing and reopening a method file through
 * InstMethod, and the error codes of failed opens. Each method test works on a file in the
 * temporary folder from TempFolderTests, either created there or copied from method.meth. A file
 * is written in one using block and checked by reopening it for reading in the next, and
 * SubstorageNames then lists the device storages inside it.
 */
using System.Collections.Generic;
using System.IO;
using ThermoFisher.Foundation.IO;
using Xunit;

/// <summary>
/// File headers, structured storage and instrument-method files (src/ssda.cs).
/// </summary>
public unsafe class SsdaTests : TempFolderTests
{
    /// <summary>
    /// Copies method.meth, which has three edits, one calibration and two device storages, into the
    /// temporary folder so that tests can write to the copy.
    /// </summary>
    private string CopyOfMethod()
    {
        string path = Path.Combine(folder, "copy.meth");
        File.Copy(TestFiles.Data("ssda", "method.meth"), path);
        return path;
    }

    /// <summary>The sub-storage names, read the way a C++ caller does: into an MFC CStringArray.</summary>
    private static List<string> SubstorageNames(string path)
    {
        // Opens the file read-only and enumerates its sub-storages into a 20-byte stack buffer,
        // which is passed as the array.
        using (StorageHelperForCPP storage = new StorageHelperForCPP())
        {
            Assert.True(storage.Open(path, StorageHelperForCPP.FileOpenTypes.FileOpenToReadOnly, false));
            Assert.True(storage.IsValid());
            Assert.False(storage.IsWriting());
            byte* array = stackalloc byte[20];
            Assert.Equal(0u, storage.EnumSubstorages((CStringArray*)array));
            // The count is read as an int at byte 8 and the element pointer at byte 4; each
            // element is a 4-byte pointer to a null-terminated UTF-16 string, which new
            // string(char*) copies.
            int count = *(int*)(array + 8);
            int elements = *(int*)(array + 4);
            List<string> names = new List<string>();
            for (int i = 0; i < count; i++)
            {
                names.Add(new string((char*)*(int*)(elements + 4 * i)));
            }
            return names;
        }
    }

    [Fact]
    public void NewHeaderCountsEditsAndClonesIndependently()
    {
        Header header = new Header();
        Assert.Equal(HeaderComparable.ID, header.ID);
        Assert.Equal(HeaderComparable.CURRENT_VERSION, header.Revision);
        header.OnCreate();
        header.FileType = (ushort)Header.FileIOFileTypes.FI_MethodFile;
        header.IncTimesEdited();
        header.IncTimesEdited();
        header.IncTimesCalibrated();
        // Clone copies the counters and file type into an independent object: the clone goes from
        // 2 to 3 edits and resets its calibrations, while the original keeps 2 and 1.
        using (Header clone = (Header)header.Clone())
        {
            clone.IncTimesEdited();
            clone.ResetTimesCalibrated();
            Assert.Equal((ushort)Header.FileIOFileTypes.FI_MethodFile, clone.FileType);
            Assert.Equal(3, clone.TimesEdited);
            Assert.Equal(0, clone.TimesCalibrated);
        }
        Assert.Equal(2, header.TimesEdited);
        Assert.Equal(1, header.TimesCalibrated);
        header.ResetTimesEdited();
        Assert.Equal(0, header.TimesEdited);
        // After Dispose the getters return -1 for ID and edits and 0 for file type instead of
        // throwing.
        header.Dispose();
        Assert.Equal(-1, header.ID);
        Assert.Equal(-1, header.TimesEdited);
        Assert.Equal(0, header.FileType);
    }

    [Fact]
    public void UpdateHeaderRestampsTheFormatOnlyWhenAskedForAll()
    {
        using (Header header = new Header())
        {
            // UpdateHeader(false) keeps a revision set by hand, and only UpdateHeader(true)
            // restamps it with the current version.
            header.Revision = 25;
            header.UpdateHeader(false);
            Assert.Equal(25, header.Revision);
            header.UpdateHeader(true);
            Assert.Equal(HeaderComparable.CURRENT_VERSION, header.Revision);
        }
    }

    [Fact]
    public void NewMethodFileSavesAndReadsBack()
    {
        string path = Path.Combine(folder, "new.meth");
        // The second argument decides writing, not the open type: true with FileCreate makes a new
        // file for writing, while the reopen below passes false with FileOpenToWrite, and
        // IsForWrite is false.
        using (InstMethod method = new InstMethod(path, true, StorageHelperForCPP.FileOpenTypes.FileCreate))
        {
            Assert.False(method.IsError);
            Assert.True(method.IsForWrite());
            Header header = method.header;
            Assert.Equal((ushort)Header.FileIOFileTypes.FI_MethodFile, header.FileType);
            header.IncTimesEdited();
            header.IncTimesCalibrated();
            header.IncTimesCalibrated();
            // SaveToDiskDoAll writes the header counters, which the reopen reads back as 1 edit
            // and 2 calibrations.
            Assert.True(method.SaveToDiskDoAll());
        }
        using (InstMethod method = new InstMethod(path, false, StorageHelperForCPP.FileOpenTypes.FileOpenToWrite))
        {
            Assert.False(method.IsError);
            Assert.False(method.IsForWrite());
            Header header = method.header;
            Assert.Equal(HeaderComparable.ID, header.ID);
            Assert.Equal(HeaderComparable.CURRENT_VERSION, header.Revision);
            Assert.Equal((ushort)Header.FileIOFileTypes.FI_MethodFile, header.FileType);
            Assert.Equal(1, header.TimesEdited);
            Assert.Equal(2, header.TimesCalibrated);
        }
        // A newly created method file has no device storages.
        Assert.Empty(SubstorageNames(path));
    }

    [Fact]
    public void EditedMethodKeepsItsDeviceMethods()
    {
        string path = CopyOfMethod();
        using (InstMethod method = new InstMethod(path, true, StorageHelperForCPP.FileOpenTypes.FileOpenToWrite))
        {
            // The copy starts at 3 edits and 1 calibration; SaveChanges(true) commits the fourth
            // edit, and the device storages come through unchanged and in order.
            Assert.Equal(3, method.header.TimesEdited);
            method.header.IncTimesEdited();
            method.SaveChanges(true);
        }
        using (InstMethod method = new InstMethod(path, false, StorageHelperForCPP.FileOpenTypes.FileOpenToWrite))
        {
            Assert.Equal(4, method.header.TimesEdited);
            Assert.Equal(1, method.header.TimesCalibrated);
        }
        Assert.Equal(new[] { "LC Pump", "Mass Spectrometer" }, SubstorageNames(path));
    }

    [Fact]
    public void ChangesNotSavedAreDiscarded()
    {
        string path = CopyOfMethod();
        using (InstMethod method = new InstMethod(path, true, StorageHelperForCPP.FileOpenTypes.FileOpenToWrite))
        {
            method.header.IncTimesEdited();
            // SaveChanges(false) drops the unsaved edit, so TimesEdited reads 3 again.
            method.SaveChanges(false);
            Assert.Equal(3, method.header.TimesEdited);
            // A change made after that and never saved is lost at disposal, so the reopen still
            // reads 1 calibration.
            method.header.ResetTimesCalibrated();
        }
        using (InstMethod method = new InstMethod(path, false, StorageHelperForCPP.FileOpenTypes.FileOpenToWrite))
        {
            Assert.Equal(3, method.header.TimesEdited);
            Assert.Equal(1, method.header.TimesCalibrated);
        }
    }

    [Fact]
    public void MethodOpenedForReadingIsNeverWritten()
    {
        string path = CopyOfMethod();
        byte[] before = File.ReadAllBytes(path);
        // Opened with false, the method saves nothing: both SaveToDisk calls return false, and the
        // bytes on disk match those read before.
        using (InstMethod method = new InstMethod(path, false, StorageHelperForCPP.FileOpenTypes.FileOpenToWrite))
        {
            method.header.IncTimesEdited();
            method.SaveChanges(true);
            Assert.False(method.SaveToDisk());
            Assert.False(method.SaveToDiskDoAll());
        }
        Assert.Equal(before, File.ReadAllBytes(path));
    }

    [Fact]
    public void FailedOpensReportTheirFileIOErrors()
    {
        // A read open of a missing file sets FileReadStorageOpenError; ErrorCode can be written,
        // and writing 0 clears IsError.
        using (InstMethod method = new InstMethod(Path.Combine(folder, "missing.meth"), false, StorageHelperForCPP.FileOpenTypes.FileOpenToWrite))
        {
            Assert.True(method.IsError);
            Assert.Equal((uint)InstMethod.FileIOErrors.FileReadStorageOpenError, method.ErrorCode);
            method.ErrorCode = 0;
            Assert.False(method.IsError);
        }
        // A write open with FileOpenToWrite does not create a missing file: it fails with
        // FileWriteStorageOpenError, and no file appears.
        using (InstMethod method = new InstMethod(Path.Combine(folder, "missing.meth"), true, StorageHelperForCPP.FileOpenTypes.FileOpenToWrite))
        {
            Assert.Equal((uint)InstMethod.FileIOErrors.FileWriteStorageOpenError, method.ErrorCode);
        }
        Assert.False(File.Exists(Path.Combine(folder, "missing.meth")));
        // A file that is not structured storage fails at the storage open, while a storage whose
        // header cannot be read fails with FileReadBinaryError.
        using (InstMethod method = new InstMethod(TestFiles.Data("ssda", "not-storage.xml"), false, StorageHelperForCPP.FileOpenTypes.FileOpenToWrite))
        {
            Assert.Equal((uint)InstMethod.FileIOErrors.FileReadStorageOpenError, method.ErrorCode);
        }
        using (InstMethod method = new InstMethod(TestFiles.Data("ssda", "bad-header.meth"), false, StorageHelperForCPP.FileOpenTypes.FileOpenToWrite))
        {
            Assert.Equal((uint)InstMethod.FileIOErrors.FileReadBinaryError, method.ErrorCode);
        }
    }
}
