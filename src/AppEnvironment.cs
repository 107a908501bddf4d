/*
 * Keeps process-wide state in static fields, each behind a plain getter and setter pair: the
 * category list, the last error text, the session key, the server address and the offline flag. It
 * also holds a public dirty flag and an application directory. Each setter overwrites the stored
 * value without any checks.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.IO;

using Renvodex.PDA.Objects;

internal static class AppEnvironment
{
    public static bool IsDirty;

    /// <summary>
    /// Set by DatabaseHelper.CheckDatabaseLocked: the chosen file opens only with the previous
    /// format's connection string.
    /// </summary>
    public static bool UseLegacyConnectionString;

    private static string connectionString;

    private static List<Category> categories;

    /// <summary>
    /// The payment form reads this and appends it to its failure message when Payment.Update or
    /// Payment.Add returns false.
    /// </summary>
    private static string lastError;

    private static string sessionKey;

    private static string serverUrl;

    private static bool offlineMode;

    /// <summary>
    /// Computed once when the type initializes: the folder of the executing assembly
    /// with a looked-up resource string appended.
    /// </summary>
    public static readonly string appDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + ResourceStrings.LookupString(1350535380);

    public static string GetConnectionString()
    {
        return AppEnvironment.connectionString;
    }

    public static void SetConnectionString(string value)
    {
        AppEnvironment.connectionString = value;
    }

    public static List<Category> GetCategories()
    {
        return AppEnvironment.categories;
    }

    public static void SetCategories(List<Category> value)
    {
        AppEnvironment.categories = value;
    }

    public static string GetLastError()
    {
        return AppEnvironment.lastError;
    }

    public static void SetLastError(string value)
    {
        AppEnvironment.lastError = value;
    }

    public static string GetSessionKey()
    {
        return AppEnvironment.sessionKey;
    }

    public static void SetSessionKey(string value)
    {
        AppEnvironment.sessionKey = value;
    }

    public static string GetServerUrl()
    {
        return AppEnvironment.serverUrl;
    }

    public static void SetServerUrl(string value)
    {
        AppEnvironment.serverUrl = value;
    }

    public static bool GetOfflineMode()
    {
        return AppEnvironment.offlineMode;
    }

    public static void SetOfflineMode(bool value)
    {
        AppEnvironment.offlineMode = value;
    }
}
