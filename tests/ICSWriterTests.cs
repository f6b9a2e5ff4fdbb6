/*
 * Checks that each ICSWriterException code gives its fixed message and number. A code outside the
 * enum gives a null message and number 0.
 */
using ICSWriter;
using Xunit;

namespace Tests
{
    public class ICSWriterTests
    {
        [Fact]
        public void EachCodeGivesItsMessageAndNumber()
        {
            ICSWriterException pathNull = new ICSWriterException(ICSErrorCode.PathNull);
            ICSWriterException objectNull = new ICSWriterException(ICSErrorCode.ObjectNull);
            ICSWriterException notSaved = new ICSWriterException(ICSErrorCode.FileNotSaved);
            // Any value outside the enum's members works here; 99 is not one of them.
            ICSWriterException unlisted = new ICSWriterException((ICSErrorCode)99);

            Assert.Equal(("Path is Null", 1), (pathNull.WriterMessage, pathNull.ErrorCode));
            Assert.Equal(("Object is Null", 2), (objectNull.WriterMessage, objectNull.ErrorCode));
            Assert.Equal(("File Not Saved", 3), (notSaved.WriterMessage, notSaved.ErrorCode));
            Assert.Null(unlisted.WriterMessage);
            Assert.Equal(0, unlisted.ErrorCode);
        }
    }
}
