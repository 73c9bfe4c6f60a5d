using CRCNamespace;
using Xunit;

namespace NemesisIIGUI.Tests
{
    public class CrcTests
    {
        [Fact]
        public void AppendCRCAddsTheModbusCrcLowByteFirst()
        {
            byte[] frame = ModbusCRC16.AppendCRC(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01 });
            Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01, 0x84, 0x0A }, frame);
            Assert.Equal(0, ModbusCRC16.CalcCRC(frame));
        }
    }
}
