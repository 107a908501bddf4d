/*
 * Wraps the application's SQLite database. The constructor opens the configured connection once
 * and caches the file size, data source, file path, the scalar returned by
 * Language.SQLiteMasterTable, and whether the file opens with an empty password. The static
 * methods test, vacuum, re-key and rebuild the database, and each one opens and closes its own
 * SQLiteConnection, so no connection is shared between calls. In the connection operations, SQLite
 * failures are caught, recorded through AppEnvironment.SetLastError and turned into a false
 * return. ChangePassword and CheckDatabaseLocked write back into AppEnvironment (the connection
 * string and UseLegacyConnectionString), so later connections see the changed state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Security.Cryptography;

using Renvodex.PDA.Objects;

internal sealed class DatabaseHelper
{
    #region Fields (6)

    /// <summary>
    /// Length of the database file in bytes, read in the constructor from FileInfo.Length and
    /// narrowed from long to int by a cast.
    /// </summary>
    private int _DBsize;
    /// <summary>
    /// Holds the scalar from Language.SQLiteMasterTable, exposed as GetDbVersion; it stays 0 when
    /// that query returns null.
    /// </summary>
    private int _DBtables;
    /// <summary>
    /// True when neither the current nor the legacy connection-string format opens the file with an
    /// empty password, as decided by CheckDatabaseLocked.
    /// </summary>
    private bool _HasPassword;
    private string _DataSource;
    private string _FilePath;
    /// <summary>
    /// Static, so one value is shared by every caller; UpgradeDatabase raises it only while copying
    /// data, and GetCurrencyNameColumn switches on it.
    /// </summary>
    private static bool _IsExporting;

    #endregion Fields

    #region Constructors (1)

    /// <summary>
    /// Has no catch, unlike the static methods, so a failed open, a failed query or a missing file
    /// throws out of the constructor; the finally only makes sure the connection is closed.
    /// </summary>
    public DatabaseHelper()
    {
        using (SQLiteConnection SQLiteConn = new SQLiteConnection(AppEnvironment.GetConnectionString()))
        {
            try
            {
                SQLiteConn.Open();

                SQLiteCommand cmd = new SQLiteCommand(Language.SQLiteMasterTable, SQLiteConn);
                object dbtablesCount = cmd.ExecuteScalar();

                // The path is recomposed from the application directory, the connection's
                // DataSource and the extension, and the FileInfo and CheckDatabaseLocked calls
                // below depend on it.
                string filename = AppEnvironment.appDirectory + SQLiteConn.DataSource + Language.DBExtention;

                if (dbtablesCount != null)
                {
                    this.SetDbVersion(Convert.ToInt32(dbtablesCount));
                }
                FileInfo dbFileInfo = new FileInfo(filename);
                // The cast narrows the 64-bit file length to int.
                this.SetFileSize((int)(dbFileInfo.Length));
                this.SetDataSource(SQLiteConn.DataSource);
                this.SetFilePath(filename);
                // CheckDatabaseLocked opens further connections of its own and may set
                // AppEnvironment.UseLegacyConnectionString, so constructing this object has that
                // side effect.
                this.SetHasPassword(CheckDatabaseLocked(filename));
            }
            finally
            {
                SQLiteConn.Close();
            }
        }
    }

    #endregion Constructors

    #region Accessors (12)

    public int GetFileSize()
    {
        return _DBsize;
    }

    public void SetFileSize(int value)
    {
        _DBsize = value;
    }

    public int GetDbVersion()
    {
        return _DBtables;
    }

    public void SetDbVersion(int value)
    {
        _DBtables = value;
    }

    public bool GetHasPassword()
    {
        return _HasPassword;
    }

    public void SetHasPassword(bool value)
    {
        _HasPassword = value;
    }

    public string GetDataSource()
    {
        return _DataSource;
    }

    public void SetDataSource(string value)
    {
        _DataSource = value;
    }

    public string GetFilePath()
    {
        return _FilePath;
    }

    public void SetFilePath(string value)
    {
        _FilePath = value;
    }

    public static bool GetIsExporting()
    {
        return _IsExporting;
    }

    public static void SetIsExporting(bool value)
    {
        _IsExporting = value;
    }

    #endregion Accessors

    #region Methods (17)

    // Public Methods (9) 

    public static string GetCurrencyNameColumn()
    {
        // Returns one resource lookup normally and the other while the static exporting flag is
        // set, so code running during UpgradeDatabase's copy gets the alternate string.
        if (!GetIsExporting())
        {
            return ResourceStrings.LookupString(1350539778);
        }
        else
        {
            return ResourceStrings.LookupString(1350535564);
        }
    }

    public static bool TestConnection()
    {
        // Returns true only when the connection reaches the Open state, and closes it again
        // straight away, so this call is only a probe.
        using (SQLiteConnection SQLiteConn = new SQLiteConnection(AppEnvironment.GetConnectionString()))
        {
            try
            {
                SQLiteConn.Open();
                if (SQLiteConn.State == ConnectionState.Open)
                {
                    SQLiteConn.Close();
                    return true;
                }
                else
                {
                    AppEnvironment.SetLastError(Language.DBConnectionError);
                    return false;
                }
            }
            catch (SQLiteException ex)
            {
                // A NotFound result code gets its own message; any other SQLiteException is
                // reported with the generic connection text followed by the numeric error code.
                if (ex.ResultCode == SQLiteErrorCode.NotFound)
                {
                    AppEnvironment.SetLastError(Language.DBNotFound);
                }
                else
                {
                    AppEnvironment.SetLastError(Language.DBConnectionError + Language.ErrorCode + ex.ErrorCode);
                }
                return false;
            }
        }
    }

    public static bool VacuumDatabase()
    {
        // Runs the Language.SQLiteVacuumDB statement on a fresh connection; an SQLiteException
        // becomes a false return carrying the compression error text and code.
        using (System.Data.SQLite.SQLiteConnection SQLiteConn = new System.Data.SQLite.SQLiteConnection(AppEnvironment.GetConnectionString()))
        {
            try
            {
                SQLiteConn.Open();

                using (System.Data.SQLite.SQLiteCommand cmd = SQLiteConn.CreateCommand())
                {
                    cmd.CommandText = Language.SQLiteVacuumDB;
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (SQLiteException ex)
            {
                AppEnvironment.SetLastError(Language.DBCompressionError + Language.ErrorCode + ex.ErrorCode);
                return false;
            }
            finally
            {
                SQLiteConn.Close();
            }
        }
    }

    public static bool ChangePassword(string newPassword)
    {
        // Re-keys the open database and then replaces the stored connection string, so later
        // connections use the new password; if ChangePassword throws, the old connection string is
        // kept.
        using (System.Data.SQLite.SQLiteConnection SQLiteConn = new System.Data.SQLite.SQLiteConnection(AppEnvironment.GetConnectionString()))
        {
            try
            {
                SQLiteConn.Open();
                // The key handed to SQLite is newPassword preceded by Language.SQLitePassword;
                // CreateEncryptedCopy applies the same prefix.
                SQLiteConn.ChangePassword(Language.SQLitePassword + newPassword);
                // The new connection string always uses the current, non-legacy format, whatever
                // UseLegacyConnectionString says.
                AppEnvironment.SetConnectionString(BuildConnectionString(AppEnvironment.appDirectory + SQLiteConn.DataSource + Language.DBExtention, newPassword));

                return true;
            }
            catch (SQLiteException ex)
            {
                AppEnvironment.SetLastError(Language.ErrorChangeDBPassword + Language.ErrorCode + ex.Message);
                return false;
            }
            finally
            {
                SQLiteConn.Close();
            }
        }
    }

    /// <summary>
    ///  Создает строку подключения к базе данных на основе DataSource и пароля.
    /// </summary>
    /// <param name="source">путь к файлу базы данных</param>
    /// <param name="password">пароль к базе данных</param>
    /// <returns>Строка подключения</returns>
    public static string BuildConnectionString(string source, string password)
    {
        // Plain concatenation of the pieces: for example, an empty password gives
        // Language.DataSource + source + Language.Password + Language.ConnectionOptions, with
        // nothing between the password key and the options.
        return Language.DataSource + source + Language.Password + password + Language.ConnectionOptions;
    }

    /// <summary>
    ///  Создает строку подключения к базе данных на основе DataSource и пароля.
    /// </summary>
    /// <param name="source">путь к файлу базы данных</param>
    /// <param name="password">пароль к базе данных</param>
    /// <returns>Строка подключения</returns>
    public static string BuildLegacyConnectionString(string source, string password)
    {
        // Differs from BuildConnectionString only in the resource string placed between source and
        // password; CheckDatabaseLocked tries this form second.
        return Language.DataSource + source + ResourceStrings.LookupString(1350536756) + password + Language.ConnectionOptions;
    }

    public static bool CheckDatabaseLocked(string source)
    {
        // Tries the current format first and the legacy format second, both with an empty
        // password, and returns true only if both fail; if the current format opens, the legacy
        // flag becomes false, and if only the legacy one opens, it becomes true.
        if (IsDBNotConnected(BuildConnectionString(source, string.Empty)))
        {
            if (IsDBNotConnected(BuildLegacyConnectionString(source, string.Empty)))
            {
                // When neither format opens, UseLegacyConnectionString is left as it was.
                return true;
            }
            else
            {
                AppEnvironment.UseLegacyConnectionString = true;
                return false;
            }
        }
        else
        {
            AppEnvironment.UseLegacyConnectionString = false;
            return false;
        }
    }

    // Private Methods (6) 

    private static bool IsDBNotConnected(string connectingString)
    {
        // The result is inverted: true means the string could not open the database. Each failed
        // attempt overwrites the last error, so after CheckDatabaseLocked the stored message comes
        // from its last failed try.
        using (SQLiteConnection SQLiteConn = new SQLiteConnection(connectingString))
        {
            try
            {
                SQLiteConn.Open();
                if (SQLiteConn.State == ConnectionState.Open)
                {
                    SQLiteConn.Close();
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (SQLiteException ex)
            {
                if (ex.ResultCode == SQLiteErrorCode.NotFound)
                {
                    AppEnvironment.SetLastError(Language.DBNotFound);
                }
                else
                {
                    AppEnvironment.SetLastError(Language.DBConnectionError + Language.ErrorCode + ex.ErrorCode);
                }
                return true;
            }
        }
    }

    public static bool CreateEncryptedCopy(string filename, string newPassword)
    {
        // Writes the embedded template bytes to the named file in the application directory, opens
        // it with an empty password and re-keys it with the prefixed newPassword.
        string dbFile = AppEnvironment.appDirectory + filename + Language.DBExtention;
        // OpenWrite does not truncate an existing file, so bytes beyond the template's length
        // would remain; UpgradeDatabase deletes any earlier file at this path before calling.
        FileStream fs = System.IO.File.OpenWrite(dbFile);
        // File errors here are outside the try and propagate; only the SQLite steps below are
        // turned into a false return.
        fs.Write(Resources2.SQLiteDBTemplate, 0, Resources2.SQLiteDBTemplate.Length);
        fs.Close();
        string connectionString = BuildConnectionString(dbFile, string.Empty);
        using (SQLiteConnection sqliteConn = new SQLiteConnection(connectionString))
        {
            try
            {
                sqliteConn.Open();

                sqliteConn.ChangePassword(Language.SQLitePassword + newPassword);
                return true;
            }
            catch (SQLiteException ex)
            {
                AppEnvironment.SetLastError(ex.Message);
                return false;
            }
            finally
            {
                sqliteConn.Close();
            }
        }
    }

    public static bool DeleteFileSafe(string path)
    {
        // A missing file counts as success; only IOException is caught, so other exceptions from
        // File.Delete, such as UnauthorizedAccessException, reach the caller.
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            return true;
        }
        catch (IOException ex)
        {
            AppEnvironment.SetLastError(ex.Message);
            return false;
        }
    }

    public static bool UpgradeDatabase(string backupPassword)
    {
        // Stays 0 when the scalar is null, which then selects the rebuild branch below.
        int tables = 0;
        string tempDBPath;
        bool createBackup = false;

        using (System.Data.SQLite.SQLiteConnection SQLiteConn = new System.Data.SQLite.SQLiteConnection(AppEnvironment.GetConnectionString()))
        {
            try
            {
                SQLiteConn.Open();

                // The temporary file sits beside the original, named Language.NewDBName followed
                // by the original DataSource.
                tempDBPath = AppEnvironment.appDirectory + Language.NewDBName + SQLiteConn.DataSource + Language.DBExtention;

                System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(Language.SQLiteMasterTable, SQLiteConn);

                // проверяет заполнена ли таблица sqlite_master
                object dbtablesCount = cmd.ExecuteScalar();

                if (dbtablesCount != null)
                {
                    tables = Convert.ToInt32(dbtablesCount);
                }

                // A count of 0 triggers the rebuild and 1 leaves the file as it is; any other
                // value matches no case, and the method returns true without changing anything.
                switch (tables)
                {
                    case 0:
                        createBackup = true;

                        if (File.Exists(tempDBPath))
                        {
                            File.Delete(tempDBPath);
                        }

                        CreateEncryptedCopy(Language.NewDBName + SQLiteConn.DataSource, backupPassword);

                        using (SQLiteConnection sqlBackupConnection = new SQLiteConnection(BuildConnectionString(tempDBPath, backupPassword)))
                        {
                            try
                            {
                                sqlBackupConnection.Open();

                                // Raised before the Currency, Account, Category and Payment
                                // loaders run, so anything reading GetIsExporting during those
                                // loads sees true; the finally lowers it again even when the copy
                                // fails.
                                SetIsExporting(true);

                                SQLiteCommand sqlCommandBackup = new SQLiteCommand(sqlBackupConnection);

                                List<Currency> currency = Currency.GetCurrencies();

                                foreach (Currency curr in currency)
                                {
                                    sqlCommandBackup.CommandText = Language.SQLUpdateCurrencyIsUse;
                                    sqlCommandBackup.Parameters.Clear();
                                    // Each row is written with its own ID, so the account,
                                    // category and payment IDs referenced later keep pointing to
                                    // the same records in the new file.
                                    sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldID, curr.ID));
                                    sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldIsUse, curr.IsUse));
                                    sqlCommandBackup.ExecuteNonQuery();
                                }

                                List<Account> accounts = Account.GetAccounts();
                                if (accounts != null)
                                {
                                    foreach (Account account in accounts)
                                    {
                                        sqlCommandBackup.CommandText = Language.SQLInsertIntoAccounts;
                                        sqlCommandBackup.Parameters.Clear();
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldID, account.ID));
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldCurrencyID, account.Currency.ID));
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldName, account.Name));
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldDescription, account.Description));
                                        sqlCommandBackup.ExecuteNonQuery();
                                    }
                                }

                                // добавление категорий
                                List<Category> categories = Category.GetCategories(false);
                                if (categories != null)
                                {
                                    foreach (Category category in categories)
                                    {
                                        sqlCommandBackup.CommandText = Language.SQLInsertIntoCategories;
                                        sqlCommandBackup.Parameters.Clear();
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldID, category.ID));
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldParentCategoryID, category.ParentID));
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldName, category.Name));
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldDescription, category.Description));
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldIsIncome, category.IsIncome));
                                        sqlCommandBackup.ExecuteNonQuery();
                                    }
                                }

                                // добавление проводок
                                BindingList<Payment> payments = Payment.GetPayments(Category.GetCategories(true), int.MaxValue);
                                if (payments != null)
                                {
                                    foreach (Payment payment in payments)
                                    {
                                        sqlCommandBackup.CommandText = Language.SQLInsertIntoPayments;
                                        sqlCommandBackup.Parameters.Clear();
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldID, payment.ID));
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldAccountID, payment.Account.ID));
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldCategoryID, payment.Category.ID));
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldDate, payment.Date));
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldAmount, payment.Amount));
                                        sqlCommandBackup.Parameters.Add(new SQLiteParameter(Language.DBfieldDescription, payment.Description));
                                        sqlCommandBackup.ExecuteNonQuery();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Returning here skips the file swap, so the original database is
                                // kept, while the partly filled temporary file is left on disk.
                                AppEnvironment.SetLastError(ex.Message);
                                return false;
                            }
                            finally
                            {
                                SetIsExporting(false);
                                sqlBackupConnection.Close();
                            }
                        }

                        break;

                    case 1:
                        createBackup = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                AppEnvironment.SetLastError(ex.Message);
                return false;
            }
            finally
            {
                SQLiteConn.Close();
            }

            // Runs after the finally has closed the connection, so the original file is no longer
            // held open; this block is outside any try, so File.Delete and File.Move errors
            // propagate.
            if (createBackup)
            {
                // если БД создана успешно
                // удаляем старый документ
                string normalDBPath = AppEnvironment.appDirectory + SQLiteConn.DataSource + Language.DBExtention;
                if (File.Exists(normalDBPath))
                {
                    File.Delete(normalDBPath);
                    File.Move(tempDBPath, normalDBPath);
                }
            }
        }

        return true;
    }

    #endregion Methods
}
