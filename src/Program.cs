using System;

using System.Windows.Forms;
using System.IO;
using System.Globalization;
using Renvodex.PDA.Objects;

static class Launcher
{
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [MTAThread]
    static void Main()
    {
        if (!Directory.Exists(AppEnvironment.DatabaseFolder))
        {
            Directory.CreateDirectory(AppEnvironment.DatabaseFolder);
        }

        if (AppSettings.LanguageFilename == String.Empty)
        {
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru")
            {
                AppSettings.LanguageFilename = "ru-RU";
            }

            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en")
            {
                AppSettings.LanguageFilename = "en-US";
            }

            if (AppSettings.LanguageFilename == String.Empty)
            {
                AppSettings.LanguageFilename = "ru-RU";
            }
        }

        if (AppSettings.MustCreateDB == String.Empty)
        {
            bool value = true;
            AppSettings.MustCreateDB = value.ToString();
        }

        AppSettings.Save();

        Language.InitializeLanguage();
        Language.LoadLanguage(AppSettings.LanguageFilename);

        if (Convert.ToBoolean(AppSettings.MustCreateDB))
        {
            OpenDatabaseForm frmSettings = new OpenDatabaseForm();
            if (frmSettings.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new frmMain());
            }
            else
            {
                Application.Exit();
            }
        }
        else
        {
            if (File.Exists(AppSettings.ConnectionString) && !DatabaseHelper.CheckDatabaseLocked(AppSettings.ConnectionString))
            {
                AppEnvironment.Connection = DatabaseHelper.BuildConnectionString(AppSettings.ConnectionString, String.Empty);
                Application.Run(new frmMain());
            }
            else
            {
                AppSettings.ConnectionString = String.Empty;
                AppSettings.MustCreateDB = true.ToString();
                AppSettings.Save();

                OpenDatabaseForm newfrmSettings = new OpenDatabaseForm();
                
                if (newfrmSettings.ShowDialog() == DialogResult.OK)
                {
                    Application.Run(new frmMain());
                }
                else
                {
                    Application.Exit();
                }
            }
        }
    }
}
