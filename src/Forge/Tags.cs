/*
 * Loads the tag list for one map by choosing an embedded XML string by numeric map ID and parsing
 * it in the Tags constructor. Lookups and combo-box fills then read the resulting Items list. The
 * constructor must have found a Map element before any other member is used, because Items is only
 * created there. LoadTagClassComboBox lists the distinct classes, and LoadComboBoxes then lists
 * the paths for one chosen class. GetMapName maps the same IDs to display names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Halo3Map.Forge.Maps;

namespace Halo3Map.Forge
{
    public class Tags
    {
        private XmlTextReader reader;
        private List<Tag> items;
        private int tagCount;
        private string mapName;
        /// <summary>
        /// Keeps the reader used by the constructor, which leaves it at the end of the document
        /// once parsing finishes.
        /// </summary>
        public XmlTextReader Reader
        {
            get { return reader; }
            set { reader = value; }
        }
        public List<Tag> Items
        {
            get { return items; }
            set { items = value; }
        }
        public int TagCount
        {
            get { return tagCount; }
            set { tagCount = value; }
        }
        public string MapName
        {
            get { return mapName; }
            set { mapName = value; }
        }
        /// <summary>
        /// MapID must be one of the IDs in LoadMapFromResource. For any other ID it returns null,
        /// and the ToCharArray call then throws.
        /// </summary>
        public Tags(int MapID)
        {
            string map = LoadMapFromResource(MapID);
            // The string is encoded to UTF-8 bytes so that XmlTextReader can read it from a
            // stream.
            MemoryStream m = new MemoryStream(Encoding.UTF8.GetBytes(map.ToCharArray()));
            Reader = new XmlTextReader(m);
            while (Reader.Read())
            {
                if (Reader.NodeType == XmlNodeType.Element && Reader.Name == "Map")
                {
                    // Convert.ToInt32 turns a missing TagCount attribute (null) into 0, so the
                    // list stays empty. A second Map element would replace Items.
                    TagCount = Convert.ToInt32(Reader.GetAttribute("TagCount"));
                    Items = new List<Tag>();
                    // This Read steps past the Map start tag. The loop then expects exactly
                    // TagCount Tag elements in a row, and MoveToContent skips whitespace between
                    // them.
                    if (Reader.Read())
                    {
                        for (int i = 0; i < TagCount; i++)
                        {
                            Reader.MoveToContent();
                            Tag Tag = new Tag();
                            Tag.Class = Reader.GetAttribute("Class");
                            Tag.Path = Reader.GetAttribute("Path");
                            // A missing Ident attribute becomes 0.
                            Tag.Ident = Convert.ToInt32(Reader.GetAttribute("Ident"));
                            // Consumes the current Tag start tag and throws if the current element
                            // is not named Tag, so fewer Tag elements than TagCount ends the parse
                            // with an exception.
                            Reader.ReadStartElement("Tag");
                            Items.Add(Tag);
                        }
                    }
                }
            }
        }
        public void LoadTagClassComboBox(ComboBox TagClass)
        {
            // Sorted keeps the combo box alphabetical, and the Contains check below keeps each
            // class listed once.
            TagClass.Sorted = true;
            for (int i = 0; i < Items.Count; i++)
            {
                // The loop stops at the first tag with no class, so later tags are not offered
                // even if they have one.
                if (Items[i].Class == null)
                {
                    return;
                }
                if (TagClass.Items.Contains(Items[i].Class) == false)
                {
                    TagClass.Items.Add(Items[i].Class);
                }
            }
        }
        public void LoadComboBoxes(string Class, ComboBox TagPath)
        {
            TagPath.Sorted = true;
            // Clearing the items and text first means that choosing another class replaces the
            // path list instead of adding to it.
            TagPath.Items.Clear();
            TagPath.Text = "";
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].Class == null)
                {
                    return;
                }
                if (Class == Items[i].Class)
                {
                    TagPath.Items.Add(Items[i].Path);
                }
            }
        }
        /// <summary>
        /// Linear search that returns the first tag whose Ident matches, or null. It runs to
        /// TagCount, which equals Items.Count after a full parse.
        /// </summary>
        public Tag FindTag(int Ident)
        {
            for (int i = 0; i < TagCount; i++)
            {
                if (Items[i].Ident == Ident)
                    return Items[i];
            }
            return null;
        }
        public Tag FindTag(string Class, string Path)
        {
            for (int i = 0; i < TagCount; i++)
            {
                // Class and Path must both be equal under ordinal string comparison. For example,
                // the right class with a different path is skipped.
                if (Items[i].Class != Class || Items[i].Path != Path)
                    continue;
                return Items[i];
            }
            return null;
        }
        /// <summary>
        /// Returns the embedded XML for a known map ID, or null for an ID not listed.
        /// </summary>
        public string LoadMapFromResource(int MapID)
        {
            switch (MapID)
            {
                case 30:
                    return Maps.Maps.Zanzibar;
                case 300:
                    return Maps.Maps.Construct;
                case 310:
                    return Maps.Maps.HighGround;
                case 320:
                    return Maps.Maps.Guardian;
                case 330:
                    return Maps.Maps.Isolation;
                case 340:
                    return Maps.Maps.Valhala;
                case 350:
                    return Maps.Maps.Epitaph;
                case 360:
                    return Maps.Maps.Snowbound;
                case 380:
                    return Maps.Maps.Narrows;
                case 390:
                    return Maps.Maps.ThePit;
                case 400:
                    return Maps.Maps.Sandtrap;
                case 410:
                    return Maps.Maps.Standoff;
                case 470:
                    return Maps.Maps.Avalanche;
                case 480:
                    return Maps.Maps.Foundry;
                case 520:
                    return Maps.Maps.Blackout;
                case 580:
                    return Maps.Maps.RatsNest;
                case 590:
                    return Maps.Maps.GhostTown;
                case 600:
                    return Maps.Maps.Chillout;
            }
            return null;
        }
        /// <summary>
        /// Uses the same IDs as LoadMapFromResource. Some display names differ from the resource
        /// member names; for example, 600 returns "Cold Storage" while the XML comes from Chillout.
        /// </summary>
        public string GetMapName(int MapID)
        {
            switch (MapID)
            {
                case 30:
                    return "Zanzibar";
                case 300:
                    return "Construct";
                case 310:
                    return "High Ground";
                case 320:
                    return "Guardian";
                case 330:
                    return "Isolation";
                case 340:
                    return "Valhala";
                case 350:
                    return "Epitaph";
                case 360:
                    return "Snowbound";
                case 380:
                    return "Narrows";
                case 390:
                    return "The Pit";
                case 400:
                    return "Sandtrap";
                case 410:
                    return "Standoff";
                case 470:
                    return "Avalanche";
                case 480:
                    return "Foundry";
                case 520:
                    return "Blackout";
                case 580:
                    return "Rats Nest";
                case 590:
                    return "Ghost Town";
                case 600:
                    return "Cold Storage";
            }
            return null;
        }
    }
    /// <summary>
    /// Holds the Class, Path and Ident attributes of one Tag element, as filled in by the Tags
    /// constructor.
    /// </summary>
    public class Tag
    {
        private int ident;
        private string path;
        private string tagClass;
        private int tagsIndex;
        public int Ident
        {
            get { return ident; }
            set { ident = value; }
        }
        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        public string Class
        {
            get { return tagClass; }
            set { tagClass = value; }
        }
        public int TagsIndex
        {
            get { return tagsIndex; }
            set { tagsIndex = value; }
        }
        public Tag()
        {
        }
    }
}
