using System;
using ThermoFisher.Foundation.IO;

internal static class Program
{
    private static int Main(string[] args)
    {
        using (RawFile raw = new RawFile())
        {
            Console.WriteLine("open = {0}", raw.IsOpen);
        }
        return 0;
    }
}
