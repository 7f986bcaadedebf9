/*
 * Checks BinaryFileHandler's static helpers on small in-memory streams. A reader and a writer wrap
 * the same MemoryStream, so a write is seen by the next read and by ToArray. Each call is given
 * its own address, here 0.
 */
using System.IO;
using Xunit;

namespace drabedor.Tests
{
    public class BinaryFileHandlerTests
    {
        /// <summary>
        /// Fills a stream with the given bytes and leaves its position at the end.
        /// </summary>
        static MemoryStream Stream(params byte[] bytes)
        {
            MemoryStream s = new MemoryStream();
            s.Write(bytes, 0, bytes.Length);
            return s;
        }

        [Fact]
        public void BitFieldAcrossTwoBytesReadsBackAndKeepsItsNeighbours()
        {
            MemoryStream s = Stream(0xFF, 0xFF, 0xFF);
            BinaryReader reader = new BinaryReader(s);
            BinaryWriter writer = new BinaryWriter(s);
            // Writing 0A as a 4-bit field at bit offset 7 over all-ones bytes clears 0x40 in the
            // first byte and 0x01 in the second. The field crosses the byte boundary, and every
            // bit outside it stays set.
            Assert.True(BinaryFileHandler.WriterBitsString(writer, reader, 0, 7, 4, "0A"));
            Assert.Equal(new byte[] { 0xBF, 0xFE, 0xFF }, s.ToArray());
            Assert.Equal("0A", BinaryFileHandler.ReadBitsString(reader, 0, 7, 4));
            Assert.Equal("", BinaryFileHandler.ReadBitsString(reader, 0, 9, 1));
        }

        [Fact]
        public void ByteOrdersOfReadAndWrite()
        {
            MemoryStream s = Stream(0x12, 0x34);
            BinaryReader reader = new BinaryReader(s);
            // Order 0 reverses the bytes and order 1 keeps them as stored: 12 34 reads as 3412 or
            // 1234.
            Assert.Equal("3412", BinaryFileHandler.ReadBytesString(reader, 0, 2, 0));
            Assert.Equal("1234", BinaryFileHandler.ReadBytesString(reader, 0, 2, 1));

            BinaryWriter writer = new BinaryWriter(s);
            // Writing follows the same rule: ABCD goes out as CD AB with order 0 and as AB CD with
            // order 1, over the same two bytes.
            Assert.True(BinaryFileHandler.WriterBytesString(writer, 0, "ABCD", 0));
            Assert.Equal(new byte[] { 0xCD, 0xAB }, s.ToArray());
            Assert.True(BinaryFileHandler.WriterBytesString(writer, 0, "ABCD", 1));
            Assert.Equal(new byte[] { 0xAB, 0xCD }, s.ToArray());
        }

        [Fact]
        public void OddLengthTextWritesNothing()
        {
            MemoryStream s = Stream(0x12, 0x34);
            // Three hex digits cannot make whole bytes, so the call returns false and the stream
            // is unchanged.
            Assert.False(BinaryFileHandler.WriterBytesString(new BinaryWriter(s), 0, "ABC", 1));
            Assert.Equal(new byte[] { 0x12, 0x34 }, s.ToArray());
        }

        [Fact]
        public void ReadStringStopsAtZeroAndDecodesShiftJis()
        {
            MemoryStream s = Stream(0x82, 0xA0, 0x41, 0x00, 0x42);
            // 0x82 0xA0 is one Shift_JIS character and 0x41 is A; the zero byte ends the string,
            // so the 0x42 after it is not read.
            Assert.Equal("あA", BinaryFileHandler.ReadString(new BinaryReader(s), 0));
        }

        [Fact]
        public void WriterStringPadsWithZerosAndCutsAtMaxLength()
        {
            MemoryStream s = Stream(0xFF, 0xFF, 0xFF, 0xFF, 0xFF);
            BinaryWriter writer = new BinaryWriter(s);
            // A maximum length of 4 covers exactly four bytes: short text is padded with zeros to
            // that length, and the fifth byte keeps its 0xFF.
            Assert.True(BinaryFileHandler.WriterString(writer, 0, 4, "AB"));
            Assert.Equal(new byte[] { 0x41, 0x42, 0x00, 0x00, 0xFF }, s.ToArray());
            // Longer text is cut to its first four bytes.
            Assert.True(BinaryFileHandler.WriterString(writer, 0, 4, "ABCDEF"));
            Assert.Equal(new byte[] { 0x41, 0x42, 0x43, 0x44, 0xFF }, s.ToArray());
        }
    }
}
