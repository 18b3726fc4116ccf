// A plain stand-in for the game's server: the data tables it hands out by data patch (the XML files
// of the game's Data folder), the card rows it checks NFC codes against, the BT_Handle values and
// the BT_QuickChat rows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace StubServer;

public class TableFile
{
    public string Name;
    public string Text;
    public long Size;
}

/// <summary>
/// One BT_NFC row, as far as the server needs it.
/// </summary>
public class CardRow
{
    public int CardKey;
    public string CardType;
    public string Clan;
}

public class DataTables
{
    /// <summary>
    /// Table name (file name without .xml) to its file, in name order.
    /// </summary>
    public readonly List<TableFile> Files = new List<TableFile>();
    public readonly Dictionary<int, CardRow> Cards = new Dictionary<int, CardRow>();
    public readonly Dictionary<string, int> Handles = new Dictionary<string, int>();
    public readonly HashSet<(int GroupKey, int Number)> QuickChats = new HashSet<(int GroupKey, int Number)>();

    /// <summary>
    /// One version for the whole folder: the newest file time in seconds since 2020, so
    /// changed files make clients patch again.
    /// </summary>
    public readonly int Version;

    public DataTables(string folder)
    {
        DateTime newest = new DateTime(2020, 1, 2, 0, 0, 0, DateTimeKind.Utc);
        foreach (string path in Directory.GetFiles(folder, "*.xml").OrderBy(p => p, StringComparer.Ordinal))
        {
            string text = File.ReadAllText(path);
            Files.Add(new TableFile { Name = Path.GetFileNameWithoutExtension(path), Text = text, Size = Encoding.UTF8.GetByteCount(text) });
            DateTime time = File.GetLastWriteTimeUtc(path);
            if (time > newest)
                newest = time;
        }
        Version = (int)(newest - new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;

        TableFile nfc = Find("BT_NFC");
        if (nfc != null)
        {
            using (var reader = XmlReader.Create(new StringReader(nfc.Text)))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "BaseNFC")
                    {
                        var row = new CardRow { CardKey = Convert.ToInt32(reader.GetAttribute("CardKey")), CardType = reader.GetAttribute("CardType"), Clan = reader.GetAttribute("Clan") };
                        Cards[row.CardKey] = row;
                    }
                }
            }
        }
        TableFile handle = Find("BT_Handle");
        if (handle != null)
            foreach (XElement e in XDocument.Parse(handle.Text).Root.Elements("BaseHandle"))
                Handles[(string)e.Attribute("HandleKey")] = (int)e.Attribute("value");
        TableFile chat = Find("BT_QuickChat");
        if (chat != null)
            foreach (XElement e in XDocument.Parse(chat.Text).Root.Elements("BaseQuickChat"))
                QuickChats.Add(((int)e.Attribute("GroupKey"), (int)e.Attribute("Number")));
    }

    public TableFile Find(string name)
    {
        return Files.Find(f => f.Name == name);
    }
}
