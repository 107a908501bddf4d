/*
 * Account record with identifier, currency, name and description, plus static methods that read
 * and write accounts in a SQLite database. Each method opens its own connection from
 * AppEnvironment's connection string, runs a command whose SQL text and parameter names come from
 * ResourceStrings, and closes the connection in a finally block. Reads build Account objects with
 * a nested Currency from named columns. Writes return true on success; on SQLiteException they
 * record the message through AppEnvironment.SetLastError and return false for the caller to
 * report.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System;

namespace Renvodex.PDA.Objects {
    internal class Account {
        public Account() { }
        public Account(Guid id, Currency currency, String name, String description) {
            this.ID = id;
            this.Currency = currency;
            this.Name = name;
            this.Description = description;
        }
        public Guid ID { get; set; }
        public Currency Currency { get; set; }
        public String Name { get; set; }
        public String Description { get; set; }

        /// <summary>
        /// Returns null rather than an empty list when the query yields no rows, so callers must
        /// check for null before iterating. There is no catch, so errors from opening or reading
        /// reach the caller.
        /// </summary>
        public static List<Account> GetAccounts() {
            using (SQLiteConnection conn = new SQLiteConnection(AppEnvironment.GetConnectionString())) {
                SQLiteCommand command = new SQLiteCommand(ResourceStrings.LookupString(1350546414), conn);
                try {
                    conn.Open();
                    using (SQLiteDataReader reader = command.ExecuteReader()) {

                        if (!reader.HasRows) {
                            reader.Close();
                            return null;
                        }

                        List<Account> accounts = new List<Account>();
                        while (reader.Read()) {
                            // During an export the currency name comes from the column named by
                            // DatabaseHelper.GetCurrencyNameColumn instead of the usual one; every
                            // other column is the same in both branches.
                            if (DatabaseHelper.GetIsExporting())
                            {
                                // Columns are found by name through GetOrdinal, so their order in
                                // the result does not matter; the first GUID becomes the account
                                // id, and the Currency is built from the second GUID and two
                                // strings.
                                accounts.Add(new Account(reader.GetGuid(reader.GetOrdinal(ResourceStrings.LookupString(1350539873))), new Currency(reader.GetGuid(reader.GetOrdinal(ResourceStrings.LookupString(1350539888))), reader.GetString(reader.GetOrdinal(DatabaseHelper.GetCurrencyNameColumn())), reader.GetString(reader.GetOrdinal(ResourceStrings.LookupString(1350539822)))), reader.GetString(reader.GetOrdinal(ResourceStrings.LookupString(1350539830))), reader.GetString(reader.GetOrdinal(ResourceStrings.LookupString(1350539971)))));
                            }
                            else
                            {
                                accounts.Add(new Account(reader.GetGuid(reader.GetOrdinal(ResourceStrings.LookupString(1350539873))), new Currency(reader.GetGuid(reader.GetOrdinal(ResourceStrings.LookupString(1350539888))), reader.GetString(reader.GetOrdinal(ResourceStrings.LookupString(1350539778))), reader.GetString(reader.GetOrdinal(ResourceStrings.LookupString(1350539822)))), reader.GetString(reader.GetOrdinal(ResourceStrings.LookupString(1350539830))), reader.GetString(reader.GetOrdinal(ResourceStrings.LookupString(1350539971)))));
                            }
                        }

                        reader.Close();

                        return accounts;
                    }
                } finally {
                    // Runs on every exit, including the early null return.
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// Returns null when no row matches, and the last row read when several match. Unlike
        /// GetAccounts, it always reads the currency name from the usual column, whatever the
        /// export state.
        /// </summary>
        public static Account GetAccount(Guid id) {
            using (SQLiteConnection conn = new SQLiteConnection(AppEnvironment.GetConnectionString())) {
                using (SQLiteCommand command = new SQLiteCommand(ResourceStrings.LookupString(1350546353), conn)) {
                    command.Parameters.Add(new SQLiteParameter(ResourceStrings.LookupString(1350539455), id));

                    try {
                        conn.Open();
                        using (SQLiteDataReader reader = command.ExecuteReader()) {
                            if (!reader.HasRows) {
                                reader.Close();
                                return null;
                            }
                            Account account = null;
                            while (reader.Read()) {
                                account = new Account(reader.GetGuid(reader.GetOrdinal(ResourceStrings.LookupString(1350539873))), new Currency(reader.GetGuid(reader.GetOrdinal(ResourceStrings.LookupString(1350539888))), reader.GetString(reader.GetOrdinal(ResourceStrings.LookupString(1350539778))), reader.GetString(reader.GetOrdinal(ResourceStrings.LookupString(1350539822)))), reader.GetString(reader.GetOrdinal(ResourceStrings.LookupString(1350539830))), reader.GetString(reader.GetOrdinal(ResourceStrings.LookupString(1350539971))));
                            }

                            reader.Close();
                            return account;
                        }
                    } finally {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a row using the id supplied by the caller. Only SQLiteException is caught and
        /// turned into false; other exception types reach the caller.
        /// </summary>
        public static bool Add(Guid id, Guid currencyID, String name, String description) {
            using (SQLiteConnection conn = new SQLiteConnection(AppEnvironment.GetConnectionString())) {
                SQLiteCommand command = new SQLiteCommand(ResourceStrings.LookupString(1350545506), conn);

                // Update uses the same four parameter names, so both statements must use the same
                // placeholders.
                command.Parameters.Add(new SQLiteParameter(ResourceStrings.LookupString(1350539455), id));
                command.Parameters.Add(new SQLiteParameter(ResourceStrings.LookupString(1350537166), currencyID));
                command.Parameters.Add(new SQLiteParameter(ResourceStrings.LookupString(1350536017), name));
                command.Parameters.Add(new SQLiteParameter(ResourceStrings.LookupString(1350539691), description));

                try {
                    conn.Open();
                    command.ExecuteNonQuery();
                    return true;
                } catch (SQLiteException exception) {
                    // The message is kept in AppEnvironment so a caller can show it, as
                    // CategoryForm does with GetLastError after a failed Category call.
                    AppEnvironment.SetLastError(exception.Message);
                    return false;
                } finally {
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// Returns true whenever the statement runs without error, even if no row matched, because
        /// the result of ExecuteNonQuery is not checked.
        /// </summary>
        public static bool Update(Guid id, Guid currencyID, String name, String description) {
            using (SQLiteConnection conn = new SQLiteConnection(AppEnvironment.GetConnectionString())) {
                SQLiteCommand command = new SQLiteCommand(ResourceStrings.LookupString(1350545656), conn);

                command.Parameters.Add(new SQLiteParameter(ResourceStrings.LookupString(1350539455), id));
                command.Parameters.Add(new SQLiteParameter(ResourceStrings.LookupString(1350537166), currencyID));
                command.Parameters.Add(new SQLiteParameter(ResourceStrings.LookupString(1350536017), name));
                command.Parameters.Add(new SQLiteParameter(ResourceStrings.LookupString(1350539691), description));

                try {
                    conn.Open();
                    command.ExecuteNonQuery();
                    return true;
                } catch (SQLiteException exception) {
                    AppEnvironment.SetLastError(exception.Message);
                    return false;
                } finally {
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// Deletes by id with the same error handling as Add and, like Update, reports true even
        /// when no row was removed.
        /// </summary>
        public static bool Delete(Guid id) {
            using (SQLiteConnection conn = new SQLiteConnection(AppEnvironment.GetConnectionString())) {
                SQLiteCommand command = new SQLiteCommand(ResourceStrings.LookupString(1350545780), conn);

                command.Parameters.Add(new SQLiteParameter(ResourceStrings.LookupString(1350539455), id));

                try {
                    conn.Open();
                    command.ExecuteNonQuery();
                    return true;
                } catch (SQLiteException exception) {
                    AppEnvironment.SetLastError(exception.Message);
                    return false;
                } finally {
                    conn.Close();
                }
            }
        }


    }
}
