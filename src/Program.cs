/*
 * Entry point: makes sure the application directory exists, fills in default settings, loads the
 * interface language, then chooses how to open a database before running the main form. If the
 * settings ask for the open-database dialog, or the last database is missing or locked, the user
 * picks one, and cancelling exits without starting the main form.
 */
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
        if (!Directory.Exists(AppEnvironment.appDirectory))
        {
            Directory.CreateDirectory(AppEnvironment.appDirectory);
        }

        // An empty language setting is taken from the UI culture: Russian or English when the
        // two-letter code matches, and Russian otherwise, so a culture with code "de" ends up as
        // "ru-RU".
        if (AppSettings.LanguageName == String.Empty)
        {
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru")
            {
                AppSettings.LanguageName = "ru-RU";
            }

            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en")
            {
                AppSettings.LanguageName = "en-US";
            }

            if (AppSettings.LanguageName == String.Empty)
            {
                AppSettings.LanguageName = "ru-RU";
            }
        }

        if (AppSettings.ShowOpenDatabase == String.Empty)
        {
            AppSettings.ShowOpenDatabase = true.ToString();
        }

        // Saving here keeps the first-run defaults even if the user then cancels the dialog.
        AppSettings.Save();

        Language.InitializeLanguage();
        Language.LoadLanguage(AppSettings.LanguageName);

        if (Convert.ToBoolean(AppSettings.ShowOpenDatabase))
        {
            OpenDatabaseForm frmOpenDatabase = new OpenDatabaseForm();
            if (frmOpenDatabase.ShowDialog() == DialogResult.OK)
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
            // The direct path builds the connection string from the last database with an empty
            // second argument and skips the dialog.
            if (File.Exists(AppSettings.LastDatabase) && !DatabaseHelper.CheckDatabaseLocked(AppSettings.LastDatabase))
            {
                AppEnvironment.SetConnectionString(DatabaseHelper.BuildConnectionString(AppSettings.LastDatabase, String.Empty));
                Application.Run(new frmMain());
            }
            else
            {
                // Clears the remembered database and turns the dialog back on, so the next start
                // asks again.
                AppSettings.LastDatabase = String.Empty;
                AppSettings.ShowOpenDatabase = true.ToString();
                AppSettings.Save();

                OpenDatabaseForm frmOpenDatabase = new OpenDatabaseForm();
                
                if (frmOpenDatabase.ShowDialog() == DialogResult.OK)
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
