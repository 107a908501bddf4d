/*
 * Exposes the start-up settings as static string properties that read and write a shared
 * properties dictionary, keyed by the strings ResourceStrings.LookupString returns. Save copies
 * the current values in keys order and passes them to Write. SetDefaultParamValues passes a fixed
 * set of defaults to Write instead. Either way the whole XML file at path is rebuilt, with one add
 * element per key inside configuration/appSettings.
 */
using System.IO;
using System.Xml;

/// <summary>
/// Настройки запуска: Properties/StartParams.xml рядом с программой, шесть элементов по порядку.
/// </summary>
public sealed partial class AppSettings
{
    /// <summary>
    /// Each id is passed to ResourceStrings.LookupString to get a setting's key. The array order
    /// fixes the order of add elements in the file and which slot of Write's values array belongs
    /// to which key, so SetDefaultParamValues lists its defaults in this same order.
    /// </summary>
    static readonly int[] keys = { 1350537259, 1350537416, 1350537433, 1350537454, 1350537467, 1350537368 };

    /// <summary>Файл языка интерфейса (ru-RU, en-US); пусто — выбрать по культуре системы.</summary>
    public static string LanguageName
    {
        get { return properties[ResourceStrings.LookupString(1350537259)]; }
        set { properties[ResourceStrings.LookupString(1350537259)] = value; }
    }

    /// <summary>"True" — при запуске показывать окно выбора базы данных.</summary>
    public static string ShowOpenDatabase
    {
        get { return properties[ResourceStrings.LookupString(1350537416)]; }
        set { properties[ResourceStrings.LookupString(1350537416)] = value; }
    }

    /// <summary>Файл базы данных, открываемый при запуске без окна выбора.</summary>
    public static string LastDatabase
    {
        get { return properties[ResourceStrings.LookupString(1350537433)]; }
        set { properties[ResourceStrings.LookupString(1350537433)] = value; }
    }

    public static string DisplayedPaymentsQuantity
    {
        get { return properties[ResourceStrings.LookupString(1350537454)]; }
        set { properties[ResourceStrings.LookupString(1350537454)] = value; }
    }

    public static string DisplaySubcategoryPayments
    {
        get { return properties[ResourceStrings.LookupString(1350537467)]; }
        set { properties[ResourceStrings.LookupString(1350537467)] = value; }
    }

    /// <summary>
    /// Reads the value of every key in keys, including the one no property here exposes, and
    /// rewrites the whole file with them.
    /// </summary>
    public static void Save()
    {
        string[] values = new string[keys.Length];
        for (int i = 0; i < keys.Length; i++)
        {
            values[i] = properties[ResourceStrings.LookupString(keys[i])];
        }
        Write(values);
    }

    public static void SetDefaultParamValues()
    {
        // Writes to the file without touching properties. By position, the fourth key (read by
        // DisplayedPaymentsQuantity) gets "50", the fifth (read by DisplaySubcategoryPayments)
        // gets "False", and the rest get empty strings.
        Write(new string[] { string.Empty, string.Empty, string.Empty, "50", false.ToString(), string.Empty });
    }

    static void Write(string[] values)
    {
        // Creates the folder of path if it is missing; xmlDoc.Save then replaces any existing
        // file.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        XmlDocument xmlDoc = new XmlDocument();
        XmlElement root = xmlDoc.CreateElement("configuration");
        XmlElement items = xmlDoc.CreateElement("appSettings");
        xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
        xmlDoc.AppendChild(root);
        root.AppendChild(items);
        for (int i = 0; i < keys.Length; i++)
        {
            XmlElement item = xmlDoc.CreateElement("add");
            item.SetAttribute("key", ResourceStrings.LookupString(keys[i]));
            // The name of the value attribute also comes from LookupString. values must hold at
            // least keys.Length entries, or indexing throws.
            item.SetAttribute(ResourceStrings.LookupString(1350537268), values[i]);
            items.AppendChild(item);
        }
        xmlDoc.Save(path);
    }
}
