/*
 * Loads one player's record from a film's stream and writes edited values back to the same place.
 * The constructor takes the film's reader and writer and calls Read at once, so the reader must
 * already be at the record. Read fills the gamertag, colours, emblem, armour and service tag in
 * stream order and remembers where the record began. Write seeks back to that spot and stores the
 * fields in the same order with the same gaps, then writes the gamertag a second time further on.
 */
using X360.IO;

namespace Halo3Map.Film
{
    public class Player
    {
        private EndianReader Reader { get; set; }
        private EndianWriter Writer { get; set; }
        public string GamerTag { get; set; }
        public string ServiceTag { get; set; }
        public CharacterType Biped { get; set; }
        public Spartan Spartan { get; set; }
        public Elite Elite { get; set; }
        public Colors PrimaryColor { get; set; }
        public Colors SecondaryColor { get; set; }
        public Colors DetailColor { get; set; }
        public Emblem Emblem { get; set; }
        /// <summary>
        /// Read sets this to the reader's position plus one, and Write places every field relative
        /// to it.
        /// </summary>
        private int Offset { get; set; }

        public Player(Films Film)
        {
            Reader = Film.Reader;
            Writer = Film.Writer;
            Emblem = new Emblem();
            Elite = new Elite();
            Spartan = new Spartan();
            Read();
        }

        public void Read()
        {
            Offset = (int)Reader.BaseStream.Position + 1;
            GamerTag = Reader.XReadUnicodeString(16);
            Biped = (CharacterType)Reader.ReadByte();
            PrimaryColor = (Colors)Reader.ReadByte();
            SecondaryColor = (Colors)Reader.ReadByte();
            DetailColor = (Colors)Reader.ReadByte();
            // Two bytes between the detail colour and the emblem are skipped here and again in
            // Write, so they are left untouched.
            Reader.BaseStream.Position += 2;
            Emblem.Foreground = (EmblemForeground)Reader.ReadByte();
            Emblem.Backround = (EmblemBackround)Reader.ReadByte();
            Emblem.Toggle = (Toggle)Reader.ReadByte();
            Emblem.EmblemlPrimaryColor = (Colors)Reader.ReadByte();
            Emblem.EmblemSecondaryColor = (Colors)Reader.ReadByte();
            Emblem.EmblemBackroundColor = (Colors)Reader.ReadByte();
            Reader.BaseStream.Position += 2;
            Spartan.Helmet = (SpartanHelmet)Reader.ReadByte();
            Spartan.LeftShoulder = (SpartanShoulder)Reader.ReadByte();
            Spartan.RightShoulder = (SpartanShoulder)Reader.ReadByte();
            Spartan.Chest = (SpartanChest)Reader.ReadByte();
            Elite.Helmet = (EliteHelment)Reader.ReadByte();
            Elite.LeftShoulder = (EliteShoulder)Reader.ReadByte();
            Elite.RightShoulder = (EliteShoulder)Reader.ReadByte();
            Elite.Chest = (EliteChest)Reader.ReadByte();
            // This leaves the shared reader just past the service tag.
            ServiceTag = Reader.XReadUnicodeString(3);
        }

        public void Write()
        {
            Writer.BaseStream.Position = Offset;
            Writer.WriteUnicodeNoIndent(GamerTag, 16);
            // Offset + 31 lands on the body type byte, right before the primary colour byte.
            Writer.BaseStream.Position = Offset + 31;
            Writer.Write((byte)Biped);
            Writer.Write((byte)PrimaryColor);
            Writer.Write((byte)SecondaryColor);
            Writer.Write((byte)DetailColor);
            // This mirrors the two-byte gap that Read skips, so the emblem bytes land where they
            // were read from.
            Writer.BaseStream.Position += 2;
            Writer.Write((byte)Emblem.Foreground);
            Writer.Write((byte)Emblem.Backround);
            Writer.Write((byte)Emblem.Toggle);
            Writer.Write((byte)Emblem.EmblemlPrimaryColor);
            Writer.Write((byte)Emblem.EmblemSecondaryColor);
            Writer.Write((byte)Emblem.EmblemBackroundColor);
            Writer.BaseStream.Position += 2;
            Writer.Write((byte)Spartan.Helmet);
            Writer.Write((byte)Spartan.LeftShoulder);
            Writer.Write((byte)Spartan.RightShoulder);
            Writer.Write((byte)Spartan.Chest);
            Writer.Write((byte)Elite.Helmet);
            Writer.Write((byte)Elite.LeftShoulder);
            Writer.Write((byte)Elite.RightShoulder);
            Writer.Write((byte)Elite.Chest);
            Writer.WriteUnicode(ServiceTag, 3);
            // After the service tag, 140 bytes are left as they are and the gamertag is written
            // again, so both copies hold the same name.
            Writer.BaseStream.Position += 140;
            Writer.WriteUnicode(GamerTag, 16);
        }
    }
}
