namespace ThermoFisher.Foundation.IO
{
    /// <summary>
    /// Loader of the library's localized texts. The file classes keep one in a static ResLoader
    /// field; no text is read through it.
    /// </summary>
    internal class Resources
    {
    }
}
