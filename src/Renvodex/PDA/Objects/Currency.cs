/*
 * Reads the Currencies table into Currency objects and sets a currency's IsUse flag. Each call
 * runs on its own SQLite connection from AppEnvironment.GetConnectionString, closed in a finally
 * block. The name column is looked up at read time through DatabaseHelper.GetCurrencyNameColumn,
 * so the column read depends on DatabaseHelper's setting at that moment. SetUse reports a
 * SQLiteException as false and passes its message to AppEnvironment.SetLastError. Read errors are
 * not caught.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace Renvodex.PDA.Objects
{
    class Currency
    {
        #region Constructor(s)

        public Currency(Guid id, string name, string charCode)
        {
            this.ID = id;
            this.Name = name;
            this.CharCode = charCode;
        }

        #endregion

        #region Properties
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string CharCode { get; set; }
        /// <summary>
        /// Not set by the constructor; GetCurrencies fills it from the IsUse column, and it stays
        /// false on objects built any other way.
        /// </summary>
        public bool IsUse { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Returns every currency, whether in use or not.
        /// </summary>
        public static List<Currency> GetCurrencies()
        {
            return GetCurrencies(false);
        }

        /// <summary>
        /// onlyInUse: only the currencies ticked in CurrencyListForm.
        /// </summary>
        public static List<Currency> GetCurrencies(bool onlyInUse)
        {
            using (SQLiteConnection connection = new SQLiteConnection(AppEnvironment.GetConnectionString()))
            {
                // The filter compares IsUse with 1. There is no ORDER BY, so rows come back in
                // whatever order SQLite returns them.
                using (SQLiteCommand command = new SQLiteCommand(onlyInUse ? "SELECT * FROM [Currencies] WHERE [IsUse] = 1" : "SELECT * FROM [Currencies]", connection))
                {
                    List<Currency> currencies = new List<Currency>();

                    try
                    {
                        connection.Open();
                        SQLiteDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            // the name column of the file being read: a previous-format one while exporting
                            Currency currency = new Currency(
                                reader.GetGuid(reader.GetOrdinal("ID")),
                                reader.GetString(reader.GetOrdinal(DatabaseHelper.GetCurrencyNameColumn())),
                                reader.GetString(reader.GetOrdinal("CharCode")));
                            // Set after construction because the constructor takes only ID, name
                            // and code.
                            currency.IsUse = reader.GetBoolean(reader.GetOrdinal("IsUse"));
                            currencies.Add(currency);
                        }
                        reader.Close();
                        return currencies;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// The SQL and parameter names come from Language's constants. An id that matches no row
        /// changes nothing, yet still returns true.
        /// </summary>
        public static bool SetUse(Guid id, bool isUse)
        {
            using (SQLiteConnection connection = new SQLiteConnection(AppEnvironment.GetConnectionString()))
            {
                SQLiteCommand command = new SQLiteCommand(Language.SQLUpdateCurrencyIsUse, connection);

                command.Parameters.Add(new SQLiteParameter(Language.DBfieldID, id));
                command.Parameters.Add(new SQLiteParameter(Language.DBfieldIsUse, isUse));

                try
                {
                    connection.Open();
                    command.ExecuteNonQuery();
                    return true;
                }
                catch (SQLiteException ex)
                {
                    AppEnvironment.SetLastError(ex.Message);
                    return false;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        #endregion
    }
}
