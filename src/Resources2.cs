/// <summary>
/// Gives typed static access to the assembly's Resources2 resource set. The ResourceManager is
/// created on first use and then reused. SQLiteDBTemplate reads a byte array from it, looked up
/// with the Culture that callers may set.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class Resources2 {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    internal Resources2() {
    }
    
    internal static global::System.Resources.ResourceManager ResourceManager {
        get {
            if (object.ReferenceEquals(resourceMan, null)) {
                resourceMan = new global::System.Resources.ResourceManager("Resources2", typeof(Resources2).Assembly);
            }
            return resourceMan;
        }
    }
    
    internal static global::System.Globalization.CultureInfo Culture {
        get {
            // Null by default, in which case GetObject uses the current UI culture.
            return resourceCulture;
        }
        set {
            resourceCulture = value;
        }
    }
    
    /// <summary>
    ///   The template database (Resources/Template.sql, built into obj/Template.sdb).
    /// </summary>
    internal static byte[] SQLiteDBTemplate {
        get {
            return ((byte[])(ResourceManager.GetObject("SQLiteDBTemplate", resourceCulture)));
        }
    }
}
