/*
 * Defines the byte codes for a player's biped, armour, colours and emblem as they sit in a film's
 * player record, plus three classes that group the armour and emblem fields. Player.Read casts
 * each stored byte to one of these enums and Player.Write casts it back. The numeric value of each
 * member reaches the file, not its name. A byte with no matching member still casts and just shows
 * as a number.
 */
using X360.IO;

namespace Halo3Map.Film
{
    public enum Toggle : byte
    {
        /// <summary>
        /// A stored 0 reads as True and a 1 as False; changing these values would flip every emblem
        /// toggle that Player reads or writes.
        /// </summary>
        False = 1, True = 0,
    }
    public enum CharacterType : byte
    {
        Spartan, Elite,
    }
    public enum SpartanHelmet : byte
    {
        MarkVI, CQB, EVA, Recon, EOD, Hayabusa, Security, Scout, ODST, MarkV, Rogue
    }

    public enum SpartanShoulder : byte
    {
        MarkVI, CQB, EVA, Recon, EOD, Hayabusa, Security, Scout
    }

    public enum SpartanChest : byte
    {
        MarkVI, CQB, EVA, Recon, Hayabusa, EOD, Scout, Katana, BungieChest
    }

    public enum EliteHelment : byte
    {
        Combat, Assault, FlightMark, Ascetic, Commando
    }

    public enum EliteShoulder : byte
    {
        Combat, Assault, FlightMark, Ascetic, Commando
    }

    public enum EliteChest : byte
    {
        Combat, Assault, FlightMark, Ascetic, Commando
    }

    /// <summary>
    /// This enum is int-based, unlike the others, but Player reads and writes it as one byte; Steel
    /// is 0 and Khaki is 29, so every member fits.
    /// </summary>
    public enum Colors
    {
        Steel, Silver, White, Red, Mauve, Salmon, Orange, Coral, Peach, Gold, Yellow, Pale, Sage, Green, Olive, Teal, Aqua, Cyan, Blue, Cobalt, Sapphire, Violet, Orchid, Lavender, Crimson, Rubine, Pink, Brown, Tan, Khaki
    }

    public enum EmblemForeground : byte
    {
        SeventhColumn, Bullseye, Vortex, Halt, Spartan, DaBomb, Trinity, Delta, Rampancy, Stuck, Phoenix, Champion, JollyRoger, Marathon, Cube, Radioactive, Smiley, Frowney, Spearhead, Sol, DoubleCrescent, YinYang, Helmet, Triad, GruntSymbol, Surf, Thor, SkullKing, Triplicate, Subnova, FlamingNinja, Pirate, Spades, Clubs, Diamonds, Hearts, Wasp, MarkofShame, Snake, Hawk, Lips, Capsule, Tsantsa, GasMask, Grenade, SpartanHelmet, Cancel, Valkyrie, Drone, Grunt, GruntHead, BruteHead, Runes, Trident, CrossedSwords, Unicorn, Wolf, BubbleShield, TripMine, Daisho, Daisy, Crosshairs, TheLibrarian, Tomcat, Supernova, FleurdeLis, BearClaw, FlamingHorns, BlackWidow, Ohnoudnt,
        NumberOne, NumberTwo, NumberThree, NumberFour, NumberFive, NumberSix, NumberSeven, NumberEight, NumberNine, NumberZero,
    }

    public enum EmblemBackround : byte
    {
        /// <summary>
        /// Values run from Blank at 0 to VerticalHexagon at 19, and Octagon is pinned to 21, so a
        /// stored 20 has no named member and the rest count on from 21.
        /// </summary>
        Blank = 0, Circle, Diamond, Plus, Square, Triangle, VerticalStripe, HorizontalStripe, Cleft, CrissCross, Chalice, EightPointedStar, Star, CowboyHat, ThickStar, Banner, FourDiamonds, Sun, Hexagon, VerticalHexagon, Octagon = 21, Pentagon, InvertedPentagon, RacingStripes, HorizontalStripes, Gradient, HorizontalGradient, Oval, VerticalOval, BluntDiamond, BluntDiamond2, SharpDiamond, SharpDiamond2, Aero, DeltaWing, Asterisk, Blam, Blam2, Shield, Display, Dreamcatcher, BuzzSaw, FourPlots, BallOFire, Cog, Sprocket, FaceMask, FaceMask2,
    }

    /// <summary>
    /// Both the Spartan and the Elite armour sets are read and written for every player, whatever
    /// its Biped value.
    /// </summary>
    public class Spartan
    {
        public SpartanHelmet Helmet { get; set; }
        public SpartanShoulder LeftShoulder { get; set; }
        public SpartanShoulder RightShoulder { get; set; }
        public SpartanChest Chest { get; set; }
    }

    public class Elite
    {
        public EliteHelment Helmet { get; set; }
        public EliteShoulder LeftShoulder { get; set; }
        public EliteShoulder RightShoulder { get; set; }
        public EliteChest Chest { get; set; }
    }

    /// <summary>
    /// The fields follow the byte order Player uses: foreground, background, toggle, then the three
    /// colours.
    /// </summary>
    public class Emblem
    {
        public EmblemForeground Foreground { get; set; }
        public EmblemBackround Backround { get; set; }
        public Toggle Toggle { get; set; }
        public Colors EmblemlPrimaryColor { get; set; }
        public Colors EmblemSecondaryColor { get; set; }
        public Colors EmblemBackroundColor { get; set; }
    }
}
