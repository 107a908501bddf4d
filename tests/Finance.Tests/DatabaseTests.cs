/*
 * These xUnit tests cover the database windows and DatabaseHelper: creating a file from the
 * template, opening it with or without a password, refusing wrong passwords and non-database
 * files, upgrading an older format, and changing the password or compressing. Controls and private
 * handlers are reached by name through the TestDb helpers. Data is checked through the Category,
 * Currency, Payment and Account objects on the open connection. Tests that change AppSettings put
 * the value back and save it, so later tests start from the same settings.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using Renvodex.PDA.Objects;
using Xunit;

public class DatabaseTests
{
    // A start without a settings file writes one with the defaults and reads it.
    [Fact]
    public void StartWithoutSettingsWritesDefaults()
    {
        // Removing the file first forces the start path that writes the defaults.
        File.Delete(TestDb.SettingsPath);
        TestDb.RestartSettings();
        Assert.True(File.Exists(TestDb.SettingsPath));
        // The defaults are 50 payments shown, an empty ShowOpenDatabase value and subcategory
        // payments off.
        Assert.Equal("50", AppSettings.DisplayedPaymentsQuantity);
        Assert.Equal(string.Empty, AppSettings.ShowOpenDatabase);
        Assert.False(Convert.ToBoolean(AppSettings.DisplaySubcategoryPayments));
    }

    // The create window makes <name>.sdb from the template, with the password typed twice.
    [Fact]
    public void CreateWindowMakesEncryptedDatabaseFromTemplate()
    {
        Directory.CreateDirectory(AppEnvironment.appDirectory);
        // A random eight-character suffix gives each run a name that no existing file has, so the
        // taken-name check passes.
        string name = "c" + Guid.NewGuid().ToString("N").Substring(0, 8);
        using (DatabasePasswordForm form = new DatabasePasswordForm())
        {
            TestDb.Get<TextBox>(form, "textBoxDatabaseName").Text = name;
            TestDb.Get<TextBox>(form, "textBoxNewPass").Text = "secret";
            TestDb.Get<TextBox>(form, "textBoxReNewPass").Text = "secret";
            // menuItem2_Click is this window's create command, and success leaves DialogResult at
            // OK.
            TestDb.Click(form, "menuItem2_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
        string path = AppEnvironment.appDirectory + name + ".sdb";
        // A file created with a password reads as locked.
        Assert.True(DatabaseHelper.CheckDatabaseLocked(path));
        TestDb.Open(path, "secret");
        // The new file holds the template data: two categories from GetCategories(true), none from
        // GetCategories(false) and three currencies in use.
        Assert.Equal(2, Category.GetCategories(true).Count);
        Assert.Empty(Category.GetCategories(false));
        Assert.Equal(3, Currency.GetCurrencies(true).Count);
    }

    [Fact]
    public void CreateWindowRefusesEmptyOrTakenNameAndDifferentPasswords()
    {
        using (DatabasePasswordForm form = new DatabasePasswordForm())
        {
            // The two passwords differ from the start, so each assertion exposes the next check in
            // order: name present, name free, passwords equal.
            TestDb.Get<TextBox>(form, "textBoxNewPass").Text = "a";
            TestDb.Get<TextBox>(form, "textBoxReNewPass").Text = "b";
            Assert.Equal(Language.EnterDatabaseName, TestDb.Call(form, "CheckInput"));
            // Uses the name of a file just created, so the name is taken.
            TestDb.Get<TextBox>(form, "textBoxDatabaseName").Text = Path.GetFileNameWithoutExtension(TestDb.Create());
            Assert.Equal(Language.DatabaseExists, TestDb.Call(form, "CheckInput"));
            TestDb.Get<TextBox>(form, "textBoxDatabaseName").Text = "name";
            Assert.Equal(Language.PasswordsDoNotMatch, TestDb.Call(form, "CheckInput"));
        }
    }

    // The open window asks for a password only for a file that has one and opens it with the right one.
    [Fact]
    public void OpenWindowOpensFileWithItsPassword()
    {
        string locked = TestDb.Create("pw");
        TestDb.Create();
        using (OpenDatabaseForm form = new OpenDatabaseForm())
        {
            // Showing the form runs its load code, which fills the file list.
            form.Show();
            ComboBox files = TestDb.Get<ComboBox>(form, "comboBoxFiles");
            TextBox password = TestDb.Get<TextBox>(form, "textBoxPassword");
            files.SelectedIndex = files.FindStringExact(locked);
            // Selecting a locked file shows the password box.
            Assert.True(password.Visible);
            password.Text = "pw";
            TestDb.Click(form, "buttonOpenDB_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
        // The opened file becomes the application connection, built from the same path and
        // password.
        Assert.Equal(DatabaseHelper.BuildConnectionString(locked, "pw"), AppEnvironment.GetConnectionString());
        Assert.NotNull(TestDb.Root(true));
    }

    [Fact]
    public void WrongPasswordOrNotADatabaseIsRefused()
    {
        string locked = TestDb.Create("pw");
        // Opening with the wrong password fails when the connection is tested, and the error text
        // then includes DBConnectionError.
        TestDb.Open(locked, "wrong");
        Assert.False(DatabaseHelper.TestConnection());
        Assert.Contains(Language.DBConnectionError, AppEnvironment.GetLastError());

        string text = AppEnvironment.appDirectory + "notes" + Guid.NewGuid().ToString("N") + ".sdb";
        // A 2000-character text file is not a database, yet CheckDatabaseLocked also reports it as
        // locked.
        File.WriteAllText(text, new string('x', 2000));
        Assert.True(DatabaseHelper.CheckDatabaseLocked(text));
        File.Delete(text);
    }

    // "Don't show this window" remembers the file; the next start opens it directly.
    [Fact]
    public void DontShowRemembersFileForNextStart()
    {
        string path = TestDb.Create();
        using (OpenDatabaseForm form = new OpenDatabaseForm())
        {
            form.Show();
            ComboBox files = TestDb.Get<ComboBox>(form, "comboBoxFiles");
            files.SelectedIndex = files.FindStringExact(path);
            // A file without a password shows no password box.
            Assert.False(TestDb.Get<TextBox>(form, "textBoxPassword").Visible);
            TestDb.Get<CheckBox>(form, "checkBoxDontShow").Checked = true;
            TestDb.Click(form, "buttonOpenDB_Click");
        }
        // Settings are read again, as at the next start.
        TestDb.RestartSettings();
        Assert.Equal(path, AppSettings.LastDatabase);
        Assert.False(Convert.ToBoolean(AppSettings.ShowOpenDatabase));
        // The remembered file has no password, so the next start can open it without asking.
        Assert.False(DatabaseHelper.CheckDatabaseLocked(AppSettings.LastDatabase));
        // Turns the open window back on and saves, so that later tests and starts show it again.
        AppSettings.ShowOpenDatabase = true.ToString();
        AppSettings.Save();
    }

    // A deleted file leaves the open window's list.
    [Fact]
    public void DeletedFileLeavesTheList()
    {
        string path = TestDb.Create();
        // DeleteFileSafe reports success and the file is gone, and a newly built open window no
        // longer lists it.
        Assert.True(DatabaseHelper.DeleteFileSafe(path));
        Assert.False(File.Exists(path));
        using (OpenDatabaseForm form = new OpenDatabaseForm())
        {
            Assert.Equal(-1, TestDb.Get<ComboBox>(form, "comboBoxFiles").FindStringExact(path));
        }
    }

    // A previous-format file is rebuilt from the template with all its rows and its password.
    [Fact]
    public void UpgradeCopiesEveryRowIntoCurrentFormat()
    {
        string path = TestDb.CreatePrevious("old");
        // The previous-format file opens with its password before the upgrade.
        Assert.True(DatabaseHelper.TestConnection());
        // The password is passed so that the rebuilt file keeps it.
        Assert.True(DatabaseHelper.UpgradeDatabase("old"));
        Assert.True(DatabaseHelper.CheckDatabaseLocked(path));
        TestDb.Open(path, "old");

        // After the upgrade the version is 1. Passing int.MaxValue removes the count limit, so all
        // 9 payments come back.
        Assert.Equal(1, new DatabaseHelper().GetDbVersion());
        Assert.Equal(9, Payment.GetPayments(Category.GetCategories(true), int.MaxValue).Count);
        Account account = Account.GetAccounts()[0];
        Assert.Equal("London", account.Name);
        Assert.Equal("GBP", account.Currency.CharCode);
        Assert.Equal("Food", Category.GetCategories(false)[0].Name);
        Assert.Contains(Currency.GetCurrencies(true), c => c.CharCode == "GBP");
        // The currency set follows the old file: GBP is present and RUB is absent.
        Assert.DoesNotContain(Currency.GetCurrencies(true), c => c.CharCode == "RUB");
        // No file named NewDBName plus the original file name is left after the upgrade.
        Assert.False(File.Exists(AppEnvironment.appDirectory + Language.NewDBName + Path.GetFileName(path)));
    }

    [Fact]
    public void UpgradeLeavesCurrentFormatAlone()
    {
        string path = TestDb.Create();
        long size = new FileInfo(path).Length;
        DateTime written = File.GetLastWriteTimeUtc(path);
        // An unchanged write time and size show that a file already in the current format is not
        // rewritten.
        Assert.True(DatabaseHelper.UpgradeDatabase(string.Empty));
        Assert.Equal(written, File.GetLastWriteTimeUtc(path));
        Assert.Equal(size, new FileInfo(path).Length);
    }

    // Properties, a new password that the next open needs, compress.
    [Fact]
    public void PropertiesWindowChangesPasswordAndCompresses()
    {
        string path = TestDb.Create();
        using (DatabasePasswordForm form = new DatabasePasswordForm())
        {
            form.database = new DatabaseHelper();
            // The load handler is invoked directly to fill the name, version, password state and
            // size labels.
            TestDb.Click(form, "DatabasePasswordForm_Load");
            Assert.Equal(Path.GetFileNameWithoutExtension(path), TestDb.Get<TextBox>(form, "textBoxDatabaseName").Text);
            Assert.Equal("1", TestDb.Get<Label>(form, "labelDBVersion").Text);
            Assert.Equal(Language.No, TestDb.Get<Label>(form, "labelDBHasPassword").Text);

            TestDb.Get<TextBox>(form, "textBoxNewPass").Text = "new";
            TestDb.Get<TextBox>(form, "textBoxReNewPass").Text = "new";
            // After a password is set, the state label switches to Yes.
            TestDb.Click(form, "buttonSetPassword_Click");
            Assert.Equal(Language.Yes, TestDb.Get<Label>(form, "labelDBHasPassword").Text);

            TestDb.Get<TextBox>(form, "textBoxCurrentPass").Text = "wrong";
            // CheckInput refuses a wrong current password.
            Assert.Equal(Language.IncorrectPassword, TestDb.Call(form, "CheckInput"));

            TestDb.Click(form, "buttonCompress_Click");
            // After compression the size label shows the file length in bytes.
            Assert.Equal(new FileInfo(path).Length.ToString(), TestDb.Get<Label>(form, "labelDBSize").Text);
        }
        Assert.True(DatabaseHelper.CheckDatabaseLocked(path));
        TestDb.Open(path, "new");
        Assert.True(DatabaseHelper.TestConnection());
        // From now on the new password is required, and an empty one fails.
        TestDb.Open(path, string.Empty);
        Assert.False(DatabaseHelper.TestConnection());
    }
}
