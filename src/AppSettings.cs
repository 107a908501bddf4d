/*
 * Loads start-up parameters once, in the static constructor, from Properties/StartParams.xml in
 * the executing assembly's directory into a name-value collection. Six values are read by position
 * from the children of the root's first child. Each value comes from the same attribute and is
 * stored under a key looked up through ResourceStrings.
 */
using System.Collections.Specialized;
using System.Reflection;
using System.Xml;
using System.IO;

public sealed partial class AppSettings
{
    static readonly NameValueCollection properties;
    static readonly string path;

    #region конструктор
    static AppSettings()
    {
        path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/Properties/StartParams.xml";
        // SetDefaultParamValues is called before the load when the file is missing, because Load
        // below opens the file at path.
        if (!File.Exists(path))
            SetDefaultParamValues();
        XmlDocument xmlDoc = new XmlDocument();
        // A null XmlResolver keeps Load from resolving external DTDs or entities.
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(path);
        XmlElement root = xmlDoc.DocumentElement;
        if (root != null)
        {
            // Order matters: child 0 supplies the first key, child 1 the second, and so on. A
            // document with fewer than six such children throws.
            XmlNodeList _list = root.ChildNodes.Item(0).ChildNodes;
            NameValueCollection _properties = new NameValueCollection();
            _properties.Add(ResourceStrings.LookupString(1350537259), _list.Item(0).Attributes[ResourceStrings.LookupString(1350537268)].Value);
            _properties.Add(ResourceStrings.LookupString(1350537416), _list.Item(1).Attributes[ResourceStrings.LookupString(1350537268)].Value);
            _properties.Add(ResourceStrings.LookupString(1350537433), _list.Item(2).Attributes[ResourceStrings.LookupString(1350537268)].Value);
            _properties.Add(ResourceStrings.LookupString(1350537454), _list.Item(3).Attributes[ResourceStrings.LookupString(1350537268)].Value);
            _properties.Add(ResourceStrings.LookupString(1350537467), _list.Item(4).Attributes[ResourceStrings.LookupString(1350537268)].Value);
            _properties.Add(ResourceStrings.LookupString(1350537368), _list.Item(5).Attributes[ResourceStrings.LookupString(1350537268)].Value);
            properties = _properties;
        }

    }
    #endregion
    
}
