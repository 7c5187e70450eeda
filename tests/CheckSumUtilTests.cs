/*
 * Checks that the string, byte-array and stream overloads of getCRC32 all return the CRC-32 check
 * value 0xCBF43926 for the ASCII text "123456789".
 */
using System.IO;
using System.Text;
using HPScriptManifest;
using Xunit;

namespace Tests
{
    public class CheckSumUtilTests
    {
        [Fact]
        public void CheckValueIsTheSameThroughEveryOverload()
        {
            CheckSumUtil checkSum = new CheckSumUtil();
            byte[] bytes = Encoding.ASCII.GetBytes("123456789");
            Assert.Equal(0xCBF43926, checkSum.getCRC32("123456789"));
            Assert.Equal(0xCBF43926, checkSum.getCRC32(bytes));
            // The stream overload gets a BufferedStream over a MemoryStream of the same bytes.
            Assert.Equal(0xCBF43926, checkSum.getCRC32(new BufferedStream(new MemoryStream(bytes))));
        }
    }
}
