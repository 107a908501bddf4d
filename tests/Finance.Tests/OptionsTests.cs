/*
 * Checks that the options window writes its settings and that they are read back at the next
 * start, and that language files replace the built-in texts. Settings and texts are shared static
 * state, so each test restores them in finally. The settings defaults are written back and saved,
 * and InitializeLanguage brings back the built-in texts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class OptionsTests
{
    // The options are written to StartParams.xml and read at the next start.
    [Fact]
    public void OptionsAreSavedAndReadAtNextStart()
    {
        AppSettings.ShowOpenDatabase = false.ToString();
        // A remembered file with the open window turned off lets the test see the save clear it.
        AppSettings.LastDatabase = "/remembered.sdb";
        try
        {
            using (OptionsForm form = new OptionsForm())
            {
                Assert.Equal(Language.frmOptionsmenuItemCancel, TestDb.Get<MenuItem>(form, "mnuCancel").Text);
                Assert.Equal(Language.frmOptionsmenuItemSave, TestDb.Get<MenuItem>(form, "mnuSave").Text);
                ComboBox languages = TestDb.Get<ComboBox>(form, "cmbLanguage");
                Assert.Contains(Language.LangDefault, languages.Items.Cast<object>());
                languages.SelectedItem = "en-US";
                TestDb.Get<TextBox>(form, "txtDisplayPaymentQuantity").Text = "2";
                TestDb.Get<CheckBox>(form, "chkDisplaySubcategoryPayments").Checked = true;
                // Turning the open window back on clears LastDatabase when saving, as the
                // assertions after the restart show.
                TestDb.Get<CheckBox>(form, "chkUseSelDBDialog").Checked = true;
                TestDb.Get<MenuItem>(form, "mnuSave").PerformClick();
            }
            TestDb.RestartSettings();
            Assert.Equal("en-US", AppSettings.LanguageName);
            Assert.Equal("2", AppSettings.DisplayedPaymentsQuantity);
            Assert.True(Convert.ToBoolean(AppSettings.DisplaySubcategoryPayments));
            Assert.True(Convert.ToBoolean(AppSettings.ShowOpenDatabase));
            Assert.Equal(string.Empty, AppSettings.LastDatabase);

            // a stored language that the list lacks (its file gone) is kept
            AppSettings.LanguageName = "xx-XX";
            // A stored language that is missing from the list is saved unchanged, while the other
            // options still change.
            using (OptionsForm form = new OptionsForm())
            {
                TestDb.Get<TextBox>(form, "txtDisplayPaymentQuantity").Text = "3";
                TestDb.Get<MenuItem>(form, "mnuSave").PerformClick();
            }
            TestDb.RestartSettings();
            Assert.Equal("xx-XX", AppSettings.LanguageName);
            Assert.Equal("3", AppSettings.DisplayedPaymentsQuantity);
        }
        finally
        {
            AppSettings.LanguageName = Language.LangDefault;
            AppSettings.DisplayedPaymentsQuantity = "50";
            AppSettings.DisplaySubcategoryPayments = false.ToString();
            AppSettings.ShowOpenDatabase = true.ToString();
            AppSettings.Save();
        }
    }

    // The en-US file gives every text; ru-RU and a missing file keep the built-in ones.
    [Fact]
    public void EnglishFileReplacesEveryText()
    {
        try
        {
            Language.InitializeLanguage();
            string russian = Language.frmOpenDBText;
            Language.LoadLanguage("en-US");
            Directory.CreateDirectory(AppEnvironment.appDirectory);
            using (OpenDatabaseForm form = new OpenDatabaseForm())
            {
                Assert.Equal("Choose a database", form.Text);
            }
            // Reads every public static field of Language. The loop skips const fields because
            // loading a file cannot change them.
            FieldInfo[] texts = typeof(Language).GetFields(BindingFlags.Public | BindingFlags.Static);
            Language.InitializeLanguage();
            // The built-in values are captured right after InitializeLanguage, then compared with
            // the values after loading en-US.
            object[] builtIn = Array.ConvertAll(texts, f => f.GetValue(null));
            Language.LoadLanguage("en-US");
            for (int i = 0; i < texts.Length; i++)
            {
                if (!texts[i].IsLiteral)
                    Assert.True(!Equals(builtIn[i], texts[i].GetValue(null)), texts[i].Name);
            }

            Language.InitializeLanguage();
            // A language without a file, and the default language, both leave the built-in texts
            // in place.
            Language.LoadLanguage("de-DE");
            Assert.Equal(russian, Language.frmOpenDBText);
            Language.LoadLanguage(Language.LangDefault);
            Assert.Equal(russian, Language.frmOpenDBText);
        }
        finally
        {
            Language.InitializeLanguage();
        }
    }
}
