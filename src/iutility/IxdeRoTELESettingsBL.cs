/*
 * The settings store: an SQLite file at GblVal.DatabasePath with the tables CurrentProperties and
 * IxdeRoTELE, each (Name TEXT PRIMARY KEY, Value TEXT), created when missing.
 */
using System;
using Microsoft.Data.Sqlite;
namespace iutility
{
    public static class IxdeRoTELESettingsBL
    {
        private static SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + GblVal.DatabasePath);
            connection.Open();
            using(SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "CREATE TABLE IF NOT EXISTS CurrentProperties (Name TEXT PRIMARY KEY, Value TEXT);"
                    + "CREATE TABLE IF NOT EXISTS IxdeRoTELE (Name TEXT PRIMARY KEY, Value TEXT);";
                command.ExecuteNonQuery();
            }
            return connection;
        }

        /// <summary>
        /// Fills a DataMap from the table CurrentProperties or IxdeRoTELE; a NULL value reads as "".
        /// </summary>
        public static DataMap loadSettings(string table)
        {
            DataMap dm = new DataMap();
            using(SqliteConnection connection = Open())
            using(SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT Name, Value FROM " + table;
                using(SqliteDataReader reader = command.ExecuteReader())
                {
                    while(reader.Read())
                        dm[reader.GetString(0)] = Convert.ToString(reader.GetValue(1));
                }
            }
            return dm;
        }

        /// <summary>
        /// Writes each entry into CurrentProperties in one transaction, counting GblVal.ThreadIndex
        /// up after each, and sets GblVal.ThreadCompleted when it ends, failed or not, so that the
        /// waiting dialog closes.
        /// </summary>
        public static void saveCurrentSettings(DataMap dm)
        {
            try
            {
                using(SqliteConnection connection = Open())
                using(SqliteTransaction transaction = connection.BeginTransaction())
                using(SqliteCommand command = connection.CreateCommand())
                {
                    command.Transaction = transaction;
                    command.CommandText = "INSERT OR REPLACE INTO CurrentProperties (Name, Value) VALUES ($name, $value)";
                    SqliteParameter name = command.Parameters.Add("$name", SqliteType.Text);
                    SqliteParameter value = command.Parameters.Add("$value", SqliteType.Text);
                    foreach(var entry in dm)
                    {
                        name.Value = entry.Key;
                        value.Value = entry.Value;
                        command.ExecuteNonQuery();
                        GblVal.ThreadIndex++;
                    }
                    transaction.Commit();
                }
            }
            finally
            {
                GblVal.ThreadCompleted = true;
            }
        }
    }
}
