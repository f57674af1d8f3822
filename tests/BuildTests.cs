using ThermoFisher.Foundation.IO;
using Xunit;

public class BuildTests
{
    [Fact]
    public void NewRawFileIsNotOpen()
    {
        using (RawFile raw = new RawFile())
        {
            Assert.False(raw.IsOpen);
        }
    }
}
