/*
 * Round-trips a HashValues object through BinaryFormatter in memory and checks that its SHA256
 * string comes back unchanged.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Tests
{
    public class SysMessagingItemsTests
    {
        [Fact]
        public void HashValuesKeepsItsHashThroughBinaryFormatter()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, new HashValues { SHA256 = "9f86d081884c7d659a2feaa0c55ad015" });
            // Rewinds to the start so Deserialize reads the bytes just written rather than
            // starting at the end of the stream.
            stream.Position = 0;

            Assert.Equal("9f86d081884c7d659a2feaa0c55ad015", ((HashValues)formatter.Deserialize(stream)).SHA256);
        }
    }
}
