/*
 * Command-line example that runs one job, picked by the first argument, against the map and film
 * readers. It can print a map header, list a map's tag classes and paths, look up one tag, or list
 * a film's players and optionally edit one. The tags jobs use WinForms ComboBox objects only as
 * item lists and never show them. After an edit, the film job closes the file and reopens it, so
 * the second listing shows what reached disk.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Halo3Map.Film;
using Halo3Map.Forge;
using Halo3Map.Headers;
using X360.IO;

namespace Halo3Map.Example
{
    /// <summary>
    /// Runs each job on the caller's own files: header MAPFILE, tags MAPID [CLASS],
    /// find MAPID IDENT, find MAPID CLASS PATH, film FILMFILE [N GAMERTAG SERVICETAG BIPED].
    /// </summary>
    public static class Program
    {
        public static void Main(string[] Args)
        {
            // Args[0] is read unchecked, so running with no arguments throws. An unrecognised job
            // name matches no case, and the program ends without output.
            switch (Args[0])
            {
                case "header":
                    // The header is built and all its fields are printed while the stream is open;
                    // the using block closes it after the last file path.
                    using (FileStream Stream = File.OpenRead(Args[1]))
                    {
                        MapHeader Header = new MapHeader(new EndianReader(Stream));
                        Console.WriteLine("MapName: " + Header.MapName);
                        Console.WriteLine("IndexOffset: " + Header.IndexOffset);
                        Console.WriteLine("BaseAddress: " + Header.BaseAddress);
                        Console.WriteLine("MapMagic: 0x" + Header.MapMagic.ToString("X"));
                        Console.WriteLine("FileTableCount: " + Header.FileTableCount);
                        foreach (string FilePath in Header.FilePaths)
                            Console.WriteLine(FilePath);
                    }
                    break;
                case "tags":
                    // Args[1] is the map's numeric id and is parsed again for GetMapName; a
                    // non-number throws FormatException.
                    Tags Tags = new Tags(int.Parse(Args[1]));
                    Console.WriteLine(Tags.GetMapName(int.Parse(Args[1])));
                    ComboBox TagClass = new ComboBox();
                    Tags.LoadTagClassComboBox(TagClass);
                    foreach (object Class in TagClass.Items)
                        Console.WriteLine("class: " + Class);
                    // The optional third argument is a tag class, such as one just printed, whose
                    // paths are then listed.
                    if (Args.Length > 2)
                    {
                        ComboBox TagPath = new ComboBox();
                        Tags.LoadComboBoxes(Args[2], TagPath);
                        foreach (object TagPathItem in TagPath.Items)
                            Console.WriteLine("path: " + TagPathItem);
                    }
                    break;
                case "find":
                    Tags Map = new Tags(int.Parse(Args[1]));
                    // With four or more arguments the lookup uses class Args[2] and path Args[3];
                    // with three, Args[2] must be a numeric ident. A null result prints "not
                    // found".
                    Tag Found = Args.Length > 3 ? Map.FindTag(Args[2], Args[3]) : Map.FindTag(int.Parse(Args[2]));
                    Console.WriteLine(Found == null ? "not found" : Found.Class + " " + Found.Path + " " + Found.Ident);
                    break;
                case "film":
                    Films Film = new Films(Args[1]);
                    PrintPlayers(Film);
                    // The edit needs all four of N, gamer tag, service tag and biped; with three
                    // to five arguments it is skipped.
                    if (Args.Length > 5)
                    {
                        // N indexes Film.Players as PrintPlayers numbers them; an out-of-range N
                        // throws.
                        Player Player = Film.Players[int.Parse(Args[2])];
                        Player.GamerTag = Args[3];
                        Player.ServiceTag = Args[4];
                        // Enum.Parse here is case-sensitive and throws for a name that is not a
                        // CharacterType member.
                        Player.Biped = (CharacterType)Enum.Parse(typeof(CharacterType), Args[5]);
                        // Close then flushes the shared writer and closes the stream before the
                        // file is reopened.
                        Player.Write();
                        Film.Close();
                        // Reopening rereads the player table from disk, so this listing shows the
                        // saved bytes, not the edited objects.
                        Film = new Films(Args[1]);
                        PrintPlayers(Film);
                    }
                    // Closes whichever Films is current: the only one, or the reopened one after
                    // an edit.
                    Film.Close();
                    break;
            }
        }

        /// <summary>
        /// Prints one line per player, prefixed with the index that the film job's N argument
        /// selects.
        /// </summary>
        private static void PrintPlayers(Films Film)
        {
            for (int i = 0; i < Film.Players.Count; i++)
            {
                Player Player = Film.Players[i];
                Console.WriteLine(i + ": " + Player.GamerTag + " [" + Player.ServiceTag + "] " + Player.Biped
                    + ", colours " + Player.PrimaryColor + "/" + Player.SecondaryColor + "/" + Player.DetailColor
                    + ", emblem " + Player.Emblem.Foreground + " on " + Player.Emblem.Backround + " (" + Player.Emblem.Toggle + ", "
                    + Player.Emblem.EmblemlPrimaryColor + "/" + Player.Emblem.EmblemSecondaryColor + "/" + Player.Emblem.EmblemBackroundColor + ")"
                    + ", Spartan " + Player.Spartan.Helmet + "/" + Player.Spartan.LeftShoulder + "/" + Player.Spartan.RightShoulder + "/" + Player.Spartan.Chest
                    + ", Elite " + Player.Elite.Helmet + "/" + Player.Elite.LeftShoulder + "/" + Player.Elite.RightShoulder + "/" + Player.Elite.Chest);
            }
        }
    }
}
