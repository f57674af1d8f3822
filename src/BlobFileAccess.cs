namespace ThermoFisher.Foundation.IO
{
    /// <summary>
    /// Temporary-file state of a raw file object (RawFile.BlobTemporaryFileName). Files are read
    /// in place, so no temporary file is made and TempBlobPath stays null.
    /// </summary>
    public class BlobFileAccess
    {
        public string TempBlobPath
        {
            get
            {
                return null;
            }
        }
    }
}
