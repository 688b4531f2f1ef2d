/*
 * Builds a 0x600-byte map header in memory, with big-endian fields at fixed offsets and a small
 * name table, then checks what MapHeader reads from it.
 */
using System.IO;
using System.Text;
using Halo3Map.Headers;
using X360.IO;
using Xunit;

namespace Halo3Map.Tests
{
    public class HeaderTests
    {
        /// <summary>
        /// Stores Value most significant byte first, so 0x1234 put at 0x14 becomes 00 00 12 34.
        /// </summary>
        private static void Put(byte[] Data, int At, int Value)
        {
            for (int i = 0; i < 4; i++)
                Data[At + i] = (byte)(Value >> (24 - 8 * i));
        }

        [Fact]
        public void ReadsFieldsAndFilePaths()
        {
            byte[] Data = new byte[0x600];
            Put(Data, 0x10, 7);
            Put(Data, 0x14, 0x1234);
            Put(Data, 0x160, 0x3100);
            Encoding.ASCII.GetBytes("riverworld").CopyTo(Data, 0x18C);
            Put(Data, 0x2B4, 3);
            Put(Data, 0x2B8, 0x600);
            Put(Data, 0x2BC, 0x700);
            Put(Data, 0x2E8, 0x1000000);
            Put(Data, 0x470, 0x3000);
            Put(Data, 0x488, 0x5000);
            // Names start at 0x600 - (0x3100 - 0x3000) = 0x500: "ab", a blank one, then "c".
            Encoding.ASCII.GetBytes("ab\0\0c\0").CopyTo(Data, 0x500);
            // Reads from a MemoryStream, so no file is needed.
            MapHeader Header = new MapHeader(new EndianReader(new MemoryStream(Data)));
            Assert.Equal(7, Header.MemoryModifier);
            Assert.Equal(0x1234, Header.IndexOffset);
            Assert.Equal(0x3100, Header.StringTableIndexOffset);
            Assert.Equal("riverworld", Header.MapName);
            Assert.Equal(0x700, Header.FileIndexOffset);
            Assert.Equal(0xFF8000, Header.MapMagic);
            // The empty name between two nulls comes back as the literal text "{idk, it's blank}",
            // and its position in the list is kept.
            Assert.Equal(new[] { "ab", "{idk, it's blank}", "c" }, Header.FilePaths);
        }
    }
}
