using System.Collections.Generic;
using System.IO;
using X360.IO;

namespace Halo3Map.Film
{
    /// <summary>
    /// A saved film opened for reading and writing: one stream under Reader and Writer, and the
    /// players of its player table.
    /// </summary>
    public class Films
    {
        /// <summary>
        /// Where the player table starts: a big-endian Int32 count, then the entries back to back.
        /// </summary>
        public const int PlayerTableOffset = 0;
        public const int PlayerEntrySize = 232;
        public EndianReader Reader { get; set; }
        public EndianWriter Writer { get; set; }
        public List<Player> Players { get; set; }

        public Films(string FileName)
        {
            FileStream Stream = new FileStream(FileName, FileMode.Open, FileAccess.ReadWrite);
            Reader = new EndianReader(Stream);
            Writer = new EndianWriter(Stream);
            Reader.BaseStream.Position = PlayerTableOffset;
            int Count = Reader.ReadInt32();
            Players = new List<Player>();
            for (int i = 0; i < Count; i++)
            {
                Reader.BaseStream.Position = PlayerTableOffset + 4 + i * PlayerEntrySize;
                Players.Add(new Player(this));
            }
        }

        /// <summary>
        /// Flushes what the players wrote and closes the film.
        /// </summary>
        public void Close()
        {
            Writer.Flush();
            Reader.Close();
        }
    }
}
