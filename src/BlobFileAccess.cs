namespace ThermoFisher.Foundation.IO
{
    /// <summary>
    /// Temporary-file state of a raw file object (RawFile.BlobTemporaryFileName). Files are read
    /// in place, so no temporary file is made and TempBlobPath stays null.
    /// </summary>
    public class BlobFileAccess
    {
        private string m_tempBlobPath;

        public BlobFileAccess()
        {
            m_tempBlobPath = null;
        }

        public string TempBlobPath
        {
            get
            {
                return m_tempBlobPath;
            }
        }
    }
}
