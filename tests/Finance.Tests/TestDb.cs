using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Renvodex.PDA.Objects;
using Xunit;

// The program keeps its settings and its open database in static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Makes database files in the program's folder and reaches the forms' private handlers.
/// </summary>
static class TestDb
{
    /// <summary>A new file from the template, opened as the current database.</summary>
    public static string Create(string password = "")
    {
        Directory.CreateDirectory(AppEnvironment.appDirectory);
        string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 10);
        DatabaseHelper.CreateEncryptedCopy(name, password);
        return Open(AppEnvironment.appDirectory + name + Language.DBExtention, password);
    }

    public static string Open(string path, string password = "")
    {
        AppEnvironment.SetConnectionString(DatabaseHelper.BuildConnectionString(path, password));
        return path;
    }

    /// <summary>A file of the previous format from data/PreviousFormat.sql.</summary>
    public static string CreatePrevious(string password)
    {
        Directory.CreateDirectory(AppEnvironment.appDirectory);
        string path = AppEnvironment.appDirectory + "p" + Guid.NewGuid().ToString("N").Substring(0, 10) + Language.DBExtention;
        string sql = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(TestDb).Assembly.Location), "data/PreviousFormat.sql"));
        using (SQLiteConnection connection = new SQLiteConnection(DatabaseHelper.BuildConnectionString(path, string.Empty)))
        {
            connection.Open();
            new SQLiteCommand(sql, connection).ExecuteNonQuery();
            connection.ChangePassword(password);
        }
        return Open(path, password);
    }

    public static Category Root(bool income)
    {
        return Category.GetCategories(true).Find(c => c.ParentID == Guid.Empty && c.IsIncome == income);
    }

    public static Guid AddCategory(Guid parentId, string name)
    {
        Guid id = Guid.NewGuid();
        Assert.True(Category.Add(id, parentId, name, string.Empty, false));
        return id;
    }

    public static Guid AddAccount(string name)
    {
        Guid id = Guid.NewGuid();
        Assert.True(Account.Add(id, Currency.GetCurrencies(true)[0].ID, name, string.Empty));
        return id;
    }

    public static object Call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
    }

    /// <summary>An event handler of a form, as its control would call it.</summary>
    public static void Click(object form, string handler)
    {
        Call(form, handler, null, EventArgs.Empty);
    }

    /// <summary>Clicks a handler that shows a message box: closes the box (Mono's) and returns its text, or null.</summary>
    public static string MessageOf(object form, string handler)
    {
        string text = null;
        using (Timer timer = new Timer())
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    text = Get<string>(box, "msgbox_text");
                    box.Close();
                }
            };
            timer.Start();
            Click(form, handler);
        }
        return text;
    }

    public static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    /// <summary>Runs AppSettings' static constructor again, as a new start of the program does.</summary>
    public static void RestartSettings()
    {
        typeof(AppSettings).TypeInitializer.Invoke(null, null);
    }

    public static string SettingsPath
    {
        get { return Path.GetDirectoryName(typeof(AppSettings).Assembly.Location) + "/Properties/StartParams.xml"; }
    }
}
