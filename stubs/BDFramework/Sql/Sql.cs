// Stand-in for BDFramework's Sql (framework not available here): reads whole tables of a SQLite file with
// Microsoft.Data.Sqlite into objects by property name.
namespace BDFramework.Sql
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using Microsoft.Data.Sqlite;

    public static class SqliteLoder
    {
        // Name of the database file looked for when the path given is a folder (e.g. Application.streamingAssetsPath).
        internal const string DefaultFileName = "Local.db";

        public static void LoadOnRuntime(string path)
        {
            string file = Directory.Exists(path) ? Path.Combine(path, DefaultFileName) : path;
            if (!File.Exists(file))
            {
                BDebug.LogError("SqliteLoder: no database at " + file);
            }
            SqliteHelper.DB = new SQLiteService(file);
        }
    }

    public static class SqliteHelper
    {
        public static SQLiteService DB { get; internal set; }
    }

    public class SQLiteService
    {
        private readonly string file;

        internal SQLiteService(string file)
        {
            this.file = file;
        }

        // Every row of the table named like T, each column written to T's property of the same name.
        // A missing database file gives no rows.
        public IEnumerable<T> GetTable<T>() where T : new()
        {
            List<T> rows = new List<T>();
            if (!File.Exists(file))
            {
                return rows;
            }
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder
            {
                DataSource = file,
                Mode = SqliteOpenMode.ReadOnly,
                Pooling = false,
            };
            using (SqliteConnection connection = new SqliteConnection(builder.ToString()))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    // The table name comes from the type, quoted as an identifier; no values are put into the SQL.
                    command.CommandText = "SELECT * FROM \"" + typeof(T).Name.Replace("\"", "\"\"") + "\"";
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            T row = new T();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                PropertyInfo property = typeof(T).GetProperty(reader.GetName(i),
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                                if (property == null || !property.CanWrite || reader.IsDBNull(i))
                                {
                                    continue;
                                }
                                property.SetValue(row, Convert.ChangeType(reader.GetValue(i), property.PropertyType));
                            }
                            rows.Add(row);
                        }
                    }
                }
            }
            return rows;
        }
    }
}
