/*
 * Round-trips a made-up two-player film through Films. It builds the player table in memory,
 * writes it to a temp file and checks both entries' decoded fields. It then edits four fields of
 * the first player, saves, reopens, and checks that the edits stuck while untouched bytes stayed
 * put.
 */
using System.IO;
using System.Linq;
using System.Text;
using Halo3Map.Film;
using Xunit;

namespace Halo3Map.Tests
{
    public class FilmTests
    {
        // One 232-byte entry: gamer tag, the appearance bytes from body type to Elite chest,
        // service tag, 140 bytes, the gamer tag's second copy.
        private static byte[] Entry(string GamerTag, byte[] Look, string ServiceTag)
        {
            byte[] Entry = new byte[232];
            // Unused bytes stay zero, so each UTF-16 string is followed by null bytes; "Longname1"
            // fills bytes 0 to 17 of the 32 before the appearance bytes.
            Encoding.BigEndianUnicode.GetBytes(GamerTag).CopyTo(Entry, 0);
            Look.CopyTo(Entry, 32);
            Encoding.BigEndianUnicode.GetBytes(ServiceTag).CopyTo(Entry, 54);
            Encoding.BigEndianUnicode.GetBytes(GamerTag).CopyTo(Entry, 200);
            return Entry;
        }

        [Fact]
        public void ReadsPlayersAndSavesEdits()
        {
            byte[] Look = { 1, 3, 18, 29, 0, 0, 70, 21, 0, 9, 13, 2, 0, 0, 10, 7, 5, 8, 4, 3, 2, 1 };
            byte[] Second = Entry("Second", new byte[22], "XYZ");
            // The leading 0,0,0,2 is the big-endian player count Films reads at offset 0, so entry
            // one starts at file offset 4 and entry two at 4 + 232 = 236.
            byte[] Data = new byte[] { 0, 0, 0, 2 }.Concat(Entry("Longname1", Look, "ABC")).Concat(Second).ToArray();
            string FileName = Path.GetTempFileName();
            File.WriteAllBytes(FileName, Data);

            Films Film = new Films(FileName);
            Player One = Film.Players[0];
            Assert.Equal(2, Film.Players.Count);
            Assert.Equal("Longname1", One.GamerTag);
            Assert.Equal("ABC", One.ServiceTag);
            Assert.Equal(CharacterType.Elite, One.Biped);
            Assert.Equal(new[] { Colors.Red, Colors.Blue, Colors.Khaki }, new[] { One.PrimaryColor, One.SecondaryColor, One.DetailColor });
            Assert.Equal(EmblemForeground.NumberOne, One.Emblem.Foreground);
            Assert.Equal(EmblemBackround.Octagon, One.Emblem.Backround);
            Assert.Equal(Toggle.True, One.Emblem.Toggle);
            Assert.Equal(new[] { Colors.Gold, Colors.Green, Colors.White }, new[] { One.Emblem.EmblemlPrimaryColor, One.Emblem.EmblemSecondaryColor, One.Emblem.EmblemBackroundColor });
            Assert.Equal(SpartanHelmet.Rogue, One.Spartan.Helmet);
            Assert.Equal(new[] { SpartanShoulder.Scout, SpartanShoulder.Hayabusa }, new[] { One.Spartan.LeftShoulder, One.Spartan.RightShoulder });
            Assert.Equal(SpartanChest.BungieChest, One.Spartan.Chest);
            Assert.Equal(EliteHelment.Commando, One.Elite.Helmet);
            Assert.Equal(new[] { EliteShoulder.Ascetic, EliteShoulder.FlightMark }, new[] { One.Elite.LeftShoulder, One.Elite.RightShoulder });
            Assert.Equal(EliteChest.Assault, One.Elite.Chest);
            Assert.Equal("Second", Film.Players[1].GamerTag);

            // "Al" is shorter than "Longname1", so reading back exactly "Al" shows that the old
            // name's trailing characters did not survive the write.
            One.GamerTag = "Al";
            One.Biped = CharacterType.Spartan;
            One.PrimaryColor = Colors.Green;
            One.ServiceTag = "Q1";
            One.Write();
            // Close flushes the writer, and reopening makes the next checks read the file rather
            // than the edited Player.
            Film.Close();

            Film = new Films(FileName);
            One = Film.Players[0];
            Assert.Equal("Al", One.GamerTag);
            Assert.Equal(CharacterType.Spartan, One.Biped);
            // SecondaryColor and Elite.Chest were not edited, so they must come back unchanged
            // beside the edited fields.
            Assert.Equal(new[] { Colors.Green, Colors.Blue }, new[] { One.PrimaryColor, One.SecondaryColor });
            Assert.Equal("Q1", One.ServiceTag);
            Assert.Equal(EliteChest.Assault, One.Elite.Chest);
            Film.Close();
            byte[] Saved = File.ReadAllBytes(FileName);
            // The first entry's gamer tag at file offset 4 and its copy at 4 + 200 = 204 must
            // match byte for byte, 32 bytes each.
            Assert.Equal(Saved.Skip(4).Take(32), Saved.Skip(204).Take(32));
            // From offset 236 on lies the second entry, which writing player one must leave
            // exactly as built.
            Assert.Equal(Second, Saved.Skip(236));
            File.Delete(FileName);
        }
    }
}
