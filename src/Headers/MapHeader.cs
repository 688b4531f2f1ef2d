/*
 * Reads a map file's header fields from fixed offsets, then collects its table of file paths. Each
 * read first seeks to its own offset, so the reads can come in any order. MapMagic is derived from
 * three of the values, and two others locate the path table. The reader is left just past the last
 * path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using X360.IO;

namespace Halo3Map.Headers
{
    public class MapHeader
    {
        public int MemoryModifier { get; set; }
        public int IndexOffset { get; set; }
        public int StringTableIndexOffset { get; set; }
        public string MapName { get; set; }
        public int FileTableCount { get; set; }
        public int FileTableOffset { get; set; }
        public int FileIndexOffset { get; set; }
        public int BaseAddress { get; set; }
        public int RawDataOffset { get; set; }
        public int RawDataSize { get; set; }
        public int MapMagic { get; set; }
        public List<string> FilePaths { get; set; }

        public MapHeader(EndianReader Reader)
        {
            Reader.BaseStream.Position = 0x10;
            MemoryModifier = Reader.ReadInt32();
            Reader.BaseStream.Position = 0x14;
            IndexOffset = Reader.ReadInt32();
            Reader.BaseStream.Position = 0x160;
            StringTableIndexOffset = Reader.ReadInt32();
            Reader.BaseStream.Position = 0x18C;
            // Takes 32 characters and removes every null, including any inside the name.
            MapName = new string(Reader.ReadChars(0x20)).Replace("\0", "");
            Reader.BaseStream.Position = 0x2B4;
            FileTableCount = Reader.ReadInt32();
            Reader.BaseStream.Position = 0x2B8;
            FileTableOffset = Reader.ReadInt32();
            Reader.BaseStream.Position = 0x2BC;
            FileIndexOffset = Reader.ReadInt32();
            Reader.BaseStream.Position = 0x2E8;
            BaseAddress = Reader.ReadInt32();
            Reader.BaseStream.Position = 0x470;
            RawDataOffset = Reader.ReadInt32();
            Reader.BaseStream.Position = 0x488;
            RawDataSize = Reader.ReadInt32();
            // For example, BaseAddress 0x5000, RawDataOffset 0x1000 and RawDataSize 0x2000 give
            // 0x2000.
            MapMagic = BaseAddress - (RawDataOffset + RawDataSize);
            // With FileTableOffset 0x50000 and StringTableIndexOffset 0x4000, reading starts at
            // 0x50000 - 0x1000 = 0x4F000.
            Reader.BaseStream.Position = FileTableOffset - (StringTableIndexOffset - 0x3000);
            FilePaths = new List<string>();
            while (FilePaths.Count < FileTableCount)
            {
                char current;
                string name = "";
                while ((current = Reader.ReadChar()) != '\0')
                    name += current;
                // An empty entry is kept under a placeholder so the list still holds one entry per
                // path; a count of zero or less leaves the list empty.
                if (name == "")
                    name = "{idk, it's blank}";
                FilePaths.Add(name);
            }
        }
    }
}
