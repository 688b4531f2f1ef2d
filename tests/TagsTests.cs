/*
 * Checks the Tags lookups for map 30 and the map-name table: class and path lists as filled into
 * ComboBoxes, tag lookup by ident and by class plus path, and names for a known and an unknown map
 * id.
 */
using System.Linq;
using System.Windows.Forms;
using Halo3Map.Forge;
using Xunit;

namespace Halo3Map.Tests
{
    public class TagsTests
    {
        private const string AssaultRifle = @"objects\weapons\rifle\assault_rifle\assault_rifle";
        private const string BattleRifle = @"objects\weapons\rifle\battle_rifle\battle_rifle";

        [Fact]
        public void FillsComboBoxes()
        {
            Tags Tags = new Tags(30);
            ComboBox TagClass = new ComboBox();
            Tags.LoadTagClassComboBox(TagClass);
            Assert.Equal(new[] { "vehi", "weap" }, TagClass.Items.Cast<string>());
            ComboBox TagPath = new ComboBox();
            Tags.LoadComboBoxes("vehi", TagPath);
            // Both classes load into one ComboBox, and only the two weap paths end up in it, in
            // this order.
            Tags.LoadComboBoxes("weap", TagPath);
            Assert.Equal(new[] { AssaultRifle, BattleRifle }, TagPath.Items.Cast<string>());
        }

        [Fact]
        public void FindsTagsByIdentAndByClassAndPath()
        {
            Tags Tags = new Tags(30);
            Assert.Equal(AssaultRifle, Tags.FindTag(101).Path);
            Assert.Equal(101, Tags.FindTag("weap", AssaultRifle).Ident);
            // An unknown ident gives null rather than throwing.
            Assert.Null(Tags.FindTag(999));
            // A path found under weap gives null when asked for under vehi, so the class must
            // match as well as the path.
            Assert.Null(Tags.FindTag("vehi", AssaultRifle));
        }

        [Fact]
        public void NamesMaps()
        {
            Tags Tags = new Tags(600);
            Assert.Equal("Cold Storage", Tags.GetMapName(600));
            // An id with no name yields null rather than throwing.
            Assert.Null(Tags.GetMapName(1));
        }
    }
}
