/*
 * Rebuilds the SQLite file AlroNia.db from scratch by running the whole AlroNia.sql script from
 * the output directory as one command.
 */
using System;
using System.Data.SQLite;
using System.IO;

namespace AlroNia.Tests
{
    public class DatabaseFixture
    {
        public DatabaseFixture()
        {
            // File.Delete does not throw when the file is absent, so a first run also works.
            File.Delete("AlroNia.db");

            using (var connection = new SQLiteConnection("data source=AlroNia.db"))
            {
                connection.Open();

                using (var command = new SQLiteCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "AlroNia.sql")), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
