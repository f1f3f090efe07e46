/*
 * Runs one command text on an already open connection, disposes the command afterwards, and
 * returns the provider's affected row count.
 */
using System;
using System.Data;
using System.Data.Entity.Infrastructure;

namespace Galrovik.Data
{
    public static class DataExtensions
    {
        public static Int32 ExecuteNonQuery(this IDbConnection connection, String commandText)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = commandText;

                return cmd.ExecuteNonQuery();
            }
        }
    }
}
