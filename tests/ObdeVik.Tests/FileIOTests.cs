using System.IO;
using Xunit;

namespace ObdeVik.Tests
{
    public class FileIOTests
    {
        [Fact]
        public void WriteTempIsRemovedByDeleteTemporaryToolFiles()
        {
            string path = FileIO.WriteTemp("-----BEGIN-----", ".pem");
            Assert.True(File.Exists(path));
            Assert.EndsWith(".pem", path);
            FileIO.DeleteTemporaryToolFiles();
            Assert.False(File.Exists(path));
        }
    }
}
