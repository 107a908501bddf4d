/*
 * Loads and saves payment records in a SQLite database through the connection string from
 * AppEnvironment. The read methods query the vw_Payment view and turn each row into a Payment that
 * holds its own new Account (with a nested Currency) and Category objects. The reads do not catch
 * exceptions, so query or column errors reach the caller. Add, Update and Delete write to the
 * Payments table, turn a SQLiteException into a false result, and store the message through
 * AppEnvironment.SetLastError. Every method opens its own connection and closes it in a finally
 * block, so no connection is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.ComponentModel;

namespace Renvodex.PDA.Objects
{
    class Payment
    {
        #region Constructor(s)
        
        /// <summary>
        /// Leaves every property at its default: ID is Guid.Empty and Account, Category and
        /// Description are null until set.
        /// </summary>
        public Payment()
        {
        }

        /// <summary>
        /// Copies the six values as given, with no checks, so a null account or category is stored
        /// as is.
        /// </summary>
        public Payment(Guid id, Account account, Category category, DateTime date, double amount, string description)
        {
            this.ID = id;
            this.Account = account;
            this.Category = category;
            this.Amount = amount;
            this.Date = date;
            this.Description = description;
        }

        #endregion

        #region Properties
        public Guid ID { get; set; }
        public Account Account { get; set; }
        public Category Category { get; set; }
        public double Amount { get; set; }
        public DateTime Date { get; set; }
        public string Description { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the newest payments of one category, at most limit of them; a limit of zero or
        /// less gives an empty list because the copy loop never runs.
        /// </summary>
        public static BindingList<Payment> GetPayments(Guid categoryID, int limit)
        {
            using (SQLiteConnection connection = new SQLiteConnection(AppEnvironment.GetConnectionString()))
            {
                // No ORDER BY or LIMIT here: every matching row is loaded, and the sort and the
                // cut to limit happen in memory below.
                using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM vw_Payment WHERE Category_ID = @Category_ID", connection))
                {
                    command.Parameters.Add(new SQLiteParameter("@Category_ID", categoryID));

                    List<Payment> payments = new List<Payment>();

                    try
                    {
                        connection.Open();
                        // The reader is closed explicitly below rather than by a using block, so
                        // an exception while reading leaves it to the finally that closes the
                        // connection.
                        SQLiteDataReader returningValue = command.ExecuteReader();

                        if (returningValue.HasRows)
                        {
                            while (returningValue.Read())
                            {
                                // Each row builds new Account, Currency and Category instances, so
                                // two payments on the same account do not share one Account
                                // object; every column name read here must exist in vw_Payment, or
                                // GetOrdinal throws.
                                payments.Add(new Payment(
                                    returningValue.GetGuid(returningValue.GetOrdinal("ID")),
                                new Account(
                                returningValue.GetGuid(returningValue.GetOrdinal("Account_ID")),
                                new Currency(
                                    returningValue.GetGuid(returningValue.GetOrdinal("Currency_ID")),
                                    returningValue.GetString(returningValue.GetOrdinal("Currency_RussianName")),
                                    returningValue.GetString(returningValue.GetOrdinal("Currency_EnglishName"))
                                ),
                                    returningValue.GetString(returningValue.GetOrdinal("Account_RussianName")),
                                    returningValue.GetString(returningValue.GetOrdinal("Account_EnglishName"))),
                                    new Category(
                                returningValue.GetGuid(returningValue.GetOrdinal("Category_ID")),
                                returningValue.GetGuid(returningValue.GetOrdinal("Category_ParentID")),
                                returningValue.GetString(returningValue.GetOrdinal("Category_RussianName")),
                                returningValue.GetString(returningValue.GetOrdinal("Category_EnglishName")),
                                returningValue.GetBoolean(returningValue.GetOrdinal("Category_Income"))),
                                returningValue.GetDateTime(returningValue.GetOrdinal("Date")),
                                returningValue.GetDouble(returningValue.GetOrdinal("Amount")),
                                returningValue.GetString(returningValue.GetOrdinal("Description"))
                                ));
                            }
                        }
                        returningValue.Close();

                        // A category with no payments skips the sort and returns a new empty list,
                        // so callers never get null.
                        if (payments.Count != 0)
                        {
                            BindingList<Payment> returningList = new BindingList<Payment>();

                            // The comparer compares p2 to p1, which orders the list newest first;
                            // for dates 1 May and 3 May, 3 May comes first, and payments with
                            // equal dates have no fixed order because List.Sort is not stable.
                            payments.Sort(delegate(Payment p1, Payment p2) { return p2.Date.CompareTo(p1.Date); });

                            // Copies at most limit items and stops early when the list runs out.
                            // With 10 payments and limit 7 the loop copies indexes 0 to 6; with 3
                            // payments it breaks when iterator reaches 3.
                            for (int iterator = 0; iterator < limit; iterator++)
                            {
                                if (payments.Count == iterator)
                                {
                                    break;
                                }
                                returningList.Add(payments[iterator]);
                            }

                            return returningList;
                        }
                        else
                        {
                            return new BindingList<Payment>();
                        }
                    }
                    finally
                    {
                        // Runs on both the return and the exception paths, so the connection is
                        // closed before the using block disposes it.
                        connection.Close();
                    }

                }
            }
        }

        /// <summary>
        /// Returns up to seven of the newest payments across all categories; here the database does
        /// the ordering and the limit, unlike the overloads that sort in memory.
        /// </summary>
        public static BindingList<Payment> GetPayments()
        {
            using (SQLiteConnection connection = new SQLiteConnection(AppEnvironment.GetConnectionString()))
            {
                using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM vw_Payment ORDER BY Date DESC LIMIT 7", connection))
                {
                    BindingList<Payment> payments = new BindingList<Payment>();

                    try
                    {
                        connection.Open();
                        SQLiteDataReader returningValue = command.ExecuteReader();
                         if (returningValue.HasRows)
                        {
                            while (returningValue.Read())
                            {
                                payments.Add(new Payment(
                                    returningValue.GetGuid(returningValue.GetOrdinal("ID")),
                                new Account(
                                returningValue.GetGuid(returningValue.GetOrdinal("Account_ID")),
                                new Currency(
                                    returningValue.GetGuid(returningValue.GetOrdinal("Currency_ID")),
                                    returningValue.GetString(returningValue.GetOrdinal("Currency_RussianName")),
                                    returningValue.GetString(returningValue.GetOrdinal("Currency_EnglishName"))
                                ),
                                    returningValue.GetString(returningValue.GetOrdinal("Account_RussianName")),
                                    returningValue.GetString(returningValue.GetOrdinal("Account_EnglishName"))),
                                    new Category(
                                returningValue.GetGuid(returningValue.GetOrdinal("Category_ID")),
                                returningValue.GetGuid(returningValue.GetOrdinal("Category_ParentID")),
                                returningValue.GetString(returningValue.GetOrdinal("Category_RussianName")),
                                returningValue.GetString(returningValue.GetOrdinal("Category_EnglishName")),
                                returningValue.GetBoolean(returningValue.GetOrdinal("Category_Income"))),
                                returningValue.GetDateTime(returningValue.GetOrdinal("Date")),
                                returningValue.GetDouble(returningValue.GetOrdinal("Amount")),
                                returningValue.GetString(returningValue.GetOrdinal("Description"))
                                ));
                            }
                        }
                        returningValue.Close();
                        // Returns an empty list, not null, when the view has no rows.
                        return payments;
                    }
                    finally
                    {
                        connection.Close();
                    }

                }
            }
        }

        /// <summary>
        /// Merges the payments of several categories into one list, newest first and cut to limit.
        /// An empty category list gives an empty result, and a category listed twice adds its
        /// payments twice.
        /// </summary>
        public static BindingList<Payment> GetPayments(List<Category> categoriesList, int limit)
        {
            using (SQLiteConnection connection = new SQLiteConnection(AppEnvironment.GetConnectionString()))
            {
                List<Payment> payments = new List<Payment>();

                try
                {
                    connection.Open();
                    // Runs one query per category on the same open connection, so the database is
                    // queried once for each list entry.
                    foreach (Category cat in categoriesList)
                    {
                        // A new command is created on each pass and disposed at the end of the
                        // pass, once its reader is closed; an exception in between leaves both to
                        // be cleaned up only by the connection's finally.
                        SQLiteCommand command = new SQLiteCommand("SELECT * FROM vw_Payment WHERE Category_ID = @Category_ID", connection);
                        command.Parameters.Add(new SQLiteParameter("@Category_ID", cat.ID));

                        SQLiteDataReader returningValue = command.ExecuteReader();

                        if (returningValue.HasRows)
                        {
                            while (returningValue.Read())
                            {
                                payments.Add(new Payment(
                                            returningValue.GetGuid(returningValue.GetOrdinal("ID")),
                                        new Account(
                                        returningValue.GetGuid(returningValue.GetOrdinal("Account_ID")),
                                        new Currency(
                                            returningValue.GetGuid(returningValue.GetOrdinal("Currency_ID")),
                                            returningValue.GetString(returningValue.GetOrdinal("Currency_RussianName")),
                                            returningValue.GetString(returningValue.GetOrdinal("Currency_EnglishName"))
                                        ),
                                            returningValue.GetString(returningValue.GetOrdinal("Account_RussianName")),
                                            returningValue.GetString(returningValue.GetOrdinal("Account_EnglishName"))),
                                            new Category(
                                        returningValue.GetGuid(returningValue.GetOrdinal("Category_ID")),
                                        returningValue.GetGuid(returningValue.GetOrdinal("Category_ParentID")),
                                        returningValue.GetString(returningValue.GetOrdinal("Category_RussianName")),
                                        returningValue.GetString(returningValue.GetOrdinal("Category_EnglishName")),
                                        returningValue.GetBoolean(returningValue.GetOrdinal("Category_Income"))),
                                        returningValue.GetDateTime(returningValue.GetOrdinal("Date")),
                                        returningValue.GetDouble(returningValue.GetOrdinal("Amount")),
                                        returningValue.GetString(returningValue.GetOrdinal("Description"))));

                            }
                        }
                        // The reader of each category is closed before the next category's command
                        // runs on the same connection.
                        returningValue.Close();
                        command.Dispose();
                    }

                    BindingList<Payment> returningList = new BindingList<Payment>();

                    // The sort runs only after all categories are loaded, so the result is newest
                    // first across all of them, not per category.
                    payments.Sort(delegate(Payment p1, Payment p2) { return p2.Date.CompareTo(p1.Date); });

                    // Same cut as in the single-category overload: with 12 merged payments and
                    // limit 5, indexes 0 to 4 are returned.
                    for (int iterator = 0; iterator < limit; iterator++)
                    {
                        if (payments.Count == iterator)
                        {
                            break;
                        }
                        returningList.Add(payments[iterator]);
                    }

                    return returningList;
                }
                finally
                {
                    connection.Close();
                }

            }
        }

        /// <summary>
        /// Returns the payment with the given ID, or null when the view has no such row.
        /// </summary>
        public static Payment GetPayment(Guid id)
        {
            using (SQLiteConnection connection = new SQLiteConnection(AppEnvironment.GetConnectionString()))
            {
                using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM vw_Payment WHERE ID = @ID", connection))
                {
                    command.Parameters.Add(new SQLiteParameter("@ID", id));

                    try
                    {
                        connection.Open();
                        SQLiteDataReader returningValue = command.ExecuteReader();

                        // The reader is closed before the early return, because this path does not
                        // reach the Close call below.
                        if (!returningValue.HasRows)
                        {
                            returningValue.Close();
                            return null;
                        }
                        Payment payment = null;
                        // If several rows were to match, each overwrites payment, so the last row
                        // read is returned.
                        while (returningValue.Read())
                        {
                            payment = new Payment(
                                                returningValue.GetGuid(returningValue.GetOrdinal("ID")),
                                            new Account(
                                            returningValue.GetGuid(returningValue.GetOrdinal("Account_ID")),
                                            new Currency(
                                                returningValue.GetGuid(returningValue.GetOrdinal("Currency_ID")),
                                                returningValue.GetString(returningValue.GetOrdinal("Currency_RussianName")),
                                                returningValue.GetString(returningValue.GetOrdinal("Currency_EnglishName"))
                                            ),
                                                returningValue.GetString(returningValue.GetOrdinal("Account_RussianName")),
                                                returningValue.GetString(returningValue.GetOrdinal("Account_EnglishName"))),
                                                new Category(
                                            returningValue.GetGuid(returningValue.GetOrdinal("Category_ID")),
                                            returningValue.GetGuid(returningValue.GetOrdinal("Category_ParentID")),
                                            returningValue.GetString(returningValue.GetOrdinal("Category_RussianName")),
                                            returningValue.GetString(returningValue.GetOrdinal("Category_EnglishName")),
                                            returningValue.GetBoolean(returningValue.GetOrdinal("Category_Income"))),
                                            returningValue.GetDateTime(returningValue.GetOrdinal("Date")),
                                            returningValue.GetDouble(returningValue.GetOrdinal("Amount")),
                                            returningValue.GetString(returningValue.GetOrdinal("Description")));
                        }
                        returningValue.Close();
                        return payment;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a payment row from raw IDs, not objects, and returns true when the statement
        /// runs without a SQLiteException. The ID must be chosen by the caller.
        /// </summary>
        public static bool Add(Guid id, Guid accountID, Guid categoryID, DateTime date, double amount, string description)
        {
            using (SQLiteConnection connection = new SQLiteConnection(AppEnvironment.GetConnectionString()))
            {
                SQLiteCommand command = new SQLiteCommand(
                            "INSERT INTO [Payments] ([ID], [Account_ID], [Category_ID], [Date], [Amount], [Description]) " +
                            "VALUES (@ID, @Account_ID, @Category_ID, @Date, @Amount, @Description)", connection);


                command.Parameters.Add(new SQLiteParameter("@ID", id));
                command.Parameters.Add(new SQLiteParameter("@Account_ID", accountID));
                command.Parameters.Add(new SQLiteParameter("@Category_ID", categoryID));
                // The date is stored as text with year first and a 24-hour clock, so sorting the
                // text also sorts the dates in time order, as the ORDER BY Date in GetPayments()
                // needs.
                command.Parameters.Add(new SQLiteParameter("@Date", date.ToString("yyyy-MM-dd HH:mm:ss")));
                command.Parameters.Add(new SQLiteParameter("@Amount", amount));
                command.Parameters.Add(new SQLiteParameter("@Description", description));

                try
                {
                    connection.Open();
                    command.ExecuteNonQuery();
                    // True means only that no exception occurred; the number of affected rows is
                    // not checked.
                    return true;
                }
                catch (SQLiteException ex)
                {
                    // The caller sees only false; the message stays in AppEnvironment for later
                    // reading. Exceptions other than SQLiteException are not caught here.
                    AppEnvironment.SetLastError(ex.Message);
                    return false;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Overwrites every column except ID for the row with the given ID. It returns true even
        /// when no row has that ID, because the affected-row count from ExecuteNonQuery is ignored.
        /// </summary>
        public static bool Update(Guid id, Guid accountID, Guid categoryID, DateTime date, double amount, string description)
        {
            using (SQLiteConnection connection = new SQLiteConnection(AppEnvironment.GetConnectionString()))
            {
                SQLiteCommand command = new SQLiteCommand(
                    "UPDATE [Payments] SET [Account_ID] = @Account_ID, [Category_ID] = @Category_ID, [Date] = @Date, [Amount] = @Amount, " +
                                                "[Description] = @Description WHERE [ID] = @ID", connection);

                command.Parameters.Add(new SQLiteParameter("@ID", id));
                command.Parameters.Add(new SQLiteParameter("@Account_ID", accountID));
                command.Parameters.Add(new SQLiteParameter("@Category_ID", categoryID));
                // Formatted the same way as in Add, so updated rows sort the same as inserted
                // ones.
                command.Parameters.Add(new SQLiteParameter("@Date", date.ToString("yyyy-MM-dd HH:mm:ss")));
                command.Parameters.Add(new SQLiteParameter("@Amount", amount));
                command.Parameters.Add(new SQLiteParameter("@Description", description));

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

        /// <summary>
        /// Removes the row with the given ID from Payments; a missing ID still returns true, since
        /// the statement succeeds with zero rows affected.
        /// </summary>
        public static bool Delete(Guid id)
        {
            using (SQLiteConnection connection = new SQLiteConnection(AppEnvironment.GetConnectionString()))
            {
                SQLiteCommand command = new SQLiteCommand("DELETE FROM [Payments] WHERE [ID] = @ID", connection);

                command.Parameters.Add(new SQLiteParameter("@ID", id));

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
