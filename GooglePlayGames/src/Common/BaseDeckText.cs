using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// A row of BT_DeckText: a group and the key of its text.
    /// </summary>
    public class BaseDeckText
    {
        [XmlAttribute] public int Group;
        [XmlAttribute] public int Text;
    }
}
