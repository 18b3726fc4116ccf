using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// A text row of BT_Text: the Korean text for a numeric key.
    /// </summary>
    public class BaseText
    {
        [XmlAttribute] public int TextKey;
        [XmlAttribute] public string Kr;
    }
}
