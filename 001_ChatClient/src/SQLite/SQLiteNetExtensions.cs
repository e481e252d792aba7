using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using SQLite;

namespace Bellanex.ChatClient.SQLite
{
    public static class SQLiteNetExtensions
    {
        public static int GetUserVersion(this SQLiteConnection database)
        {
            // user_version is an integer SQLite keeps in the database header; a new database
            // reports 0.
            return database.ExecuteScalar<int>("PRAGMA user_version;");
        }

        public static void SetUserVersion(this SQLiteConnection database, int version)
        {
            database.Execute(string.Format("PRAGMA user_version = {0};", version));
        }

        public static void IgnoreForeignKeys(this SQLiteConnection database)
        {
            // SQLite keeps this setting per connection and ignores it inside an open transaction,
            // so it has to run before a transaction begins.
            database.Execute("PRAGMA foreign_keys = 0;");
        }

        public static void RestoreForeignKeys(this SQLiteConnection database)
        {
            database.Execute("PRAGMA foreign_keys = 1;");
        }

        /// <summary>
        /// Renames a table (see http://www.sqlite.org/faq.html#q16)
        /// </summary>
        public static void RenameTable(this SQLiteConnection database, string oldTableName, string newTableName)
        {
            // Each name is wrapped in single quotes with embedded quotes doubled, so a name it's
            // becomes 'it''s'.
            database.Execute("ALTER TABLE '" + oldTableName?.Replace("'", "''") + "' RENAME TO '" + newTableName?.Replace("'", "''") + "';");
        }

        public static void CopyTable(this SQLiteConnection database, string sourceTableName, string targetTableName, params string[] columnNames)
        {
            // Builds INSERT INTO 'target' (a, b) SELECT a, b FROM 'source'; the same list is used
            // on both sides, so each column must exist in both tables and values match by
            // position.
            var sb = new StringBuilder("INSERT INTO ");
            sb.Append("'" + targetTableName?.Replace("'", "''") + "' (");
            // Column names are joined as given, without quoting.
            var names = string.Join(", ", columnNames);
            sb.Append(names);
            sb.Append(") SELECT ");
            sb.Append(names);
            sb.Append(" FROM '" + sourceTableName?.Replace("'", "''") + "';");

            database.Execute(sb.ToString());
        }

        /// <summary>
        /// Drops a table (see http://sqlite.org/lang_droptable.html)
        /// </summary>
        public static void DropTable(this SQLiteConnection database, string tableName)
        {
            // IF EXISTS makes dropping a missing table a no-op instead of an error.
            database.Execute("DROP TABLE IF EXISTS '" + tableName?.Replace("'", "''") + "';");
        }

        public static int Delete<T>(this SQLiteConnection database, Expression<Func<T, bool>> predicate)
            where T : new()
        {
            // sqlite-net turns the predicate into a DELETE with a WHERE clause and returns the
            // number of rows removed.
            return database.Table<T>().Where(predicate).Delete();
        }

        public static int InsertOrReplaceAll<T>(this SQLiteConnection database, IEnumerable<T> source, bool runInTransaction = true)
        {
            int count = 0;

            if (runInTransaction)
            {
                database.RunInTransaction(() =>
                {
                    // count is captured by the lambda so the sum made inside the transaction is
                    // seen after it returns; if any item throws, sqlite-net rolls the whole batch
                    // back and rethrows.
                    count += source.Sum(item => database.InsertOrReplace(item));
                });
            }
            else
            {
                // Without a transaction each row commits on its own, so a failure partway leaves
                // the earlier rows written.
                count += source.Sum(item => database.InsertOrReplace(item));
            }

            return count;
        }

    }
}
