// Stand-in for X360.IO, the Xbox 360 IO library that no package registry serves. Only the members
// that Halo3Map calls are here, big-endian as the console's files are.
using System;
using System.IO;
using System.Text;

namespace X360.IO
{
    public class EndianReader : BinaryReader
    {
        public EndianReader(Stream Stream) : base(Stream) { }

        public override int ReadInt32()
        {
            byte[] Bytes = ReadBytes(4);
            Array.Reverse(Bytes);
            return BitConverter.ToInt32(Bytes, 0);
        }

        // One byte a character, as map files store their names.
        public override char ReadChar()
        {
            return (char)ReadByte();
        }

        public override char[] ReadChars(int Count)
        {
            return Encoding.ASCII.GetChars(ReadBytes(Count));
        }

        /// <summary>
        /// Reads Length big-endian UTF-16 characters, always 2 x Length bytes, and returns the
        /// text before the first null.
        /// </summary>
        public string XReadUnicodeString(int Length)
        {
            string Text = Encoding.BigEndianUnicode.GetString(ReadBytes(Length * 2));
            int End = Text.IndexOf('\0');
            return End < 0 ? Text : Text.Substring(0, End);
        }
    }

    public class EndianWriter : BinaryWriter
    {
        public EndianWriter(Stream Stream) : base(Stream) { }

        private static byte[] Unicode(string Text, int Length)
        {
            return Encoding.BigEndianUnicode.GetBytes(Text.PadRight(Length, '\0').Substring(0, Length));
        }

        /// <summary>
        /// Writes Text as big-endian UTF-16 padded with nulls to Length characters.
        /// </summary>
        public void WriteUnicode(string Text, int Length)
        {
            Write(Unicode(Text, Length));
        }

        /// <summary>
        /// Writes the same bytes as WriteUnicode without the first one, leaving the byte after
        /// them alone.
        /// </summary>
        public void WriteUnicodeNoIndent(string Text, int Length)
        {
            byte[] Bytes = Unicode(Text, Length);
            Write(Bytes, 1, Bytes.Length - 1);
        }
    }
}
