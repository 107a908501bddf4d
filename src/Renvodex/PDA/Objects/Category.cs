/*
 * Reads and writes rows of the Categories table as Category objects. Each call opens its own
 * SQLite connection from AppEnvironment.GetConnectionString and closes it in a finally block.
 * Queries go through Read, which builds one Category per row and finds each column by name, so the
 * column order in the table doesn't matter. Inserts and updates go through Execute, which turns a
 * SQLiteException into false and passes its message to AppEnvironment.SetLastError. Exceptions
 * during a query are not caught and reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace Renvodex.PDA.Objects
{
    /// <summary>
    /// The category tree is stored flat: each row names its parent through ParentID.
    /// </summary>
    class Category
    {
        #region Constructor(s)

        public Category(Guid id, Guid parentId, string name, string description, bool isIncome)
        {
            this.ID = id;
            this.ParentID = parentId;
            this.Name = name;
            this.Description = description;
            this.IsIncome = isIncome;
        }

        #endregion

        #region Properties
        public Guid ID { get; set; }
        /// <summary>
        /// Guid.Empty for the two roots (Incomes and Expenses).
        /// </summary>
        public Guid ParentID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsIncome { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// All categories; without the two roots when withRoots is false.
        /// </summary>
        public static List<Category> GetCategories(bool withRoots)
        {
            using (SQLiteConnection connection = new SQLiteConnection(AppEnvironment.GetConnectionString()))
            {
                // Without roots, every row whose ParentID equals Guid.Empty is filtered out. This
                // matches only if the Guid parameter is stored in the same form as the column
                // values. The parameter is added in both cases.
                using (SQLiteCommand command = new SQLiteCommand(withRoots ? "SELECT * FROM [Categories]" : "SELECT * FROM [Categories] WHERE [ParentID] <> @ParentID", connection))
                {
                    command.Parameters.Add(new SQLiteParameter("@ParentID", Guid.Empty));

                    try
                    {
                        connection.Open();
                        // The return sits inside try, so the finally block still closes the
                        // connection before the list reaches the caller.
                        return Read(command);
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no row has this ID; if several rows shared it, the first one read
        /// would be returned.
        /// </summary>
        public static Category GetCategory(Guid id)
        {
            using (SQLiteConnection connection = new SQLiteConnection(AppEnvironment.GetConnectionString()))
            {
                using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM [Categories] WHERE [ID] = @ID", connection))
                {
                    command.Parameters.Add(new SQLiteParameter("@ID", id));

                    try
                    {
                        connection.Open();
                        List<Category> categories = Read(command);
                        return categories.Count == 0 ? null : categories[0];
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// The caller chooses the new id. Any SQLiteException, such as a constraint failure, gives
        /// false, and the message goes to AppEnvironment.SetLastError.
        /// </summary>
        public static bool Add(Guid id, Guid parentId, string name, string description, bool isIncome)
        {
            using (SQLiteConnection connection = new SQLiteConnection(AppEnvironment.GetConnectionString()))
            {
                SQLiteCommand command = new SQLiteCommand(Language.SQLInsertIntoCategories, connection);

                command.Parameters.Add(new SQLiteParameter(Language.DBfieldID, id));
                command.Parameters.Add(new SQLiteParameter(Language.DBfieldParentCategoryID, parentId));
                command.Parameters.Add(new SQLiteParameter(Language.DBfieldName, name));
                command.Parameters.Add(new SQLiteParameter(Language.DBfieldDescription, description));
                command.Parameters.Add(new SQLiteParameter(Language.DBfieldIsIncome, isIncome));

                return Execute(connection, command);
            }
        }

        /// <summary>
        /// ParentID is not updated, so a category keeps its place in the tree. An id that matches
        /// no row changes nothing, yet still returns true.
        /// </summary>
        public static bool Update(Guid id, string name, string description, bool isIncome)
        {
            using (SQLiteConnection connection = new SQLiteConnection(AppEnvironment.GetConnectionString()))
            {
                SQLiteCommand command = new SQLiteCommand(
                    "UPDATE [Categories] SET [Name] = @Name, [Description] = @Description, [Income] = @Income WHERE [ID] = @ID", connection);

                command.Parameters.Add(new SQLiteParameter("@ID", id));
                command.Parameters.Add(new SQLiteParameter("@Name", name));
                command.Parameters.Add(new SQLiteParameter("@Description", description));
                command.Parameters.Add(new SQLiteParameter("@Income", isIncome));

                return Execute(connection, command);
            }
        }

        /// <summary>
        /// Expects the command's connection to be open already. Every row must carry the ID,
        /// ParentID, Name, Description and Income columns.
        /// </summary>
        private static List<Category> Read(SQLiteCommand command)
        {
            List<Category> categories = new List<Category>();
            SQLiteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                categories.Add(new Category(
                    reader.GetGuid(reader.GetOrdinal("ID")),
                    reader.GetGuid(reader.GetOrdinal("ParentID")),
                    reader.GetString(reader.GetOrdinal("Name")),
                    reader.GetString(reader.GetOrdinal("Description")),
                    reader.GetBoolean(reader.GetOrdinal("Income"))));
            }
            reader.Close();
            return categories;
        }

        /// <summary>
        /// Opens the connection itself, so the command must not be run beforehand. Only
        /// SQLiteException is turned into false; any other exception propagates after the
        /// connection is closed.
        /// </summary>
        private static bool Execute(SQLiteConnection connection, SQLiteCommand command)
        {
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

        #endregion
    }
}
