/*
 * Computes the totals for one account over an inclusive date range when the object is constructed.
 * It runs three SUM queries over Payments joined to Categories: income categories, non-income
 * categories, and all payments together. Each total is rounded to two decimals and stays 0 when
 * the query yields no Double.
 */
using System;
using System.Data.SQLite;

namespace Renvodex.PDA.Objects
{
    class Report
    {
        /// <summary>
        /// account must not be null, because its ID is read to bind the query parameter.
        /// </summary>
        public Report(DateTime from, DateTime to, Account account)
        {
            this.From = from;
            this.To = to;
            this.Account = account;
            using (SQLiteConnection connection = new SQLiteConnection(AppEnvironment.GetConnectionString()))
            {
                try
                {
                    SQLiteCommand command = new SQLiteCommand(
                        "SELECT SUM(Amount) " +
                        "FROM [Payments] JOIN [Categories] ON [Payments].[Category_ID] = [Categories].[ID] " +
                        "WHERE [Categories].[Income] = 1 and [Payments].[Date] >= @From and [Payments].[Date] <= @To and [Payments].[Account_ID] = @Account_ID", connection);

                    // Both bounds are compared with >= and <=, so payments dated exactly at From
                    // or To are counted.
                    command.Parameters.Add(new SQLiteParameter("@From", from));
                    command.Parameters.Add(new SQLiteParameter("@To", to));
                    command.Parameters.Add(new SQLiteParameter("@Account_ID", account.ID));

                    connection.Open();

                    object value = command.ExecuteScalar();

                    // SUM over no rows returns DBNull, and only a Double result is taken, so in
                    // any other case the property keeps its default 0; for example, 1234.5678
                    // becomes 1234.57.
                    if (value != null && value is Double && value.GetType() != typeof(System.DBNull))
                    {
                        this.Income = Math.Round((double)value, 2);
                    }

                    // The same command and its three parameters are reused; only the SQL text
                    // changes between the queries.
                    command.CommandText =
                        "SELECT SUM(Amount) " +
                        "FROM [Payments] JOIN [Categories] ON [Payments].[Category_ID] = [Categories].[ID] " +
                        "WHERE [Categories].[Income] = 0 and [Payments].[Date] >= @From and [Payments].[Date] <= @To and [Payments].[Account_ID] = @Account_ID"; 
                    
                    value = command.ExecuteScalar();

                    if (value != null && value is Double && value.GetType() != typeof(System.DBNull))
                    {
                        this.Expense = Math.Round((double)value, 2);
                    }

                    // Has no Income filter, so Balance is the raw sum of all of this account's
                    // payments in the range.
                    command.CommandText =
                        "SELECT SUM(Amount) " +
                        "FROM [Payments] JOIN [Categories] ON [Payments].[Category_ID] = [Categories].[ID] " +
                        "WHERE [Payments].[Date] >= @From and [Payments].[Date] <= @To and [Payments].[Account_ID] = @Account_ID";

                    value = command.ExecuteScalar();

                    if (value != null && value is Double && value.GetType() != typeof(System.DBNull))
                    {
                        this.Balance = Math.Round((double)value, 2);
                    }
                }
                finally
                {
                    connection.Close();
                }

            }
        }

        #region Properties
        public Guid ID { get; set; }
        public Account Account { get; set; }
        public double Income { get; set; }
        public double Expense { get; set; }
        public double Balance { get; set; }
        public DateTime From { get; set; }
        public DateTime To { get; set; }
        #endregion
    }
}
