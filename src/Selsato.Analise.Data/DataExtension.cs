/*
 * Extension methods that run raw SQL on an existing DbConnection: one fills a DataTable, the other
 * executes a non-query. None of them opens the connection, so the caller must open it first.
 */
using System.Data;
using System.Data.Common;

namespace Selsato.Analise
{
    public static class DataExtension
    {

        public static DataTable Select(this DbConnection connection, string commandText)
        {
            var table = new DataTable();
            return FillDataTable(connection, table, commandText);
        }

        /// <summary>
        /// Loading into a table that already has rows adds the new rows to it. The
        /// sequential-access reader is fully consumed by Load before it is disposed.
        /// </summary>
        public static DataTable FillDataTable(this DbConnection connection, DataTable table, string commandText)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = commandText;
                using (var reader = cmd.ExecuteReader(CommandBehavior.SequentialAccess))
                {
                    table.Load(reader);
                }
            }
            return table;
        }

        /// <summary>
        /// Returns the provider's affected-row count. For DDL, such as creating or dropping a
        /// table, this count has no fixed meaning.
        /// </summary>
        public static int ExecuteNonQuery(this DbConnection connection, string commandText)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = commandText;
                return cmd.ExecuteNonQuery();
            }
        }
    }

}
