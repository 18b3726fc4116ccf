using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// A row of BT_Handle: a named integer setting.
    /// </summary>
    public class BaseHandle
    {
        [XmlAttribute] public string HandleKey;
        [XmlAttribute] public int value;
    }
}
