/*
 * Reads or overwrites one binary column of a single SQL Server row through a .NET Stream. The
 * constructor stores the connection, table, column and the column/value pairs that pick the row.
 * CopyTo and CopyFrom each build their command through prepareCommand, which checks identifiers
 * and appends one equality test per pair, joined by AND. CopyTo pulls the value in buffer-sized
 * pieces. CopyFrom loads the whole stream into memory and sends it in one UPDATE.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Text.RegularExpressions;


namespace BridaVel.Utilities.CSharp.Common.DB
{
    public class BinaryFieldHelper
    {
        /// <summary>
        /// SequentialAccess lets GetBytes read the column piece by piece. CloseConnection closes
        /// the connection when the reader is disposed, so CopyTo leaves mSqlConnection closed.
        /// </summary>
        public const CommandBehavior ReaderBehavior = CommandBehavior.SingleResult | CommandBehavior.SingleRow
                           | CommandBehavior.SequentialAccess | CommandBehavior.CloseConnection; /* DO NOT INLINE */

        private const int DEFAULT_BUFFER_SIZE = 1000000;
        /// <summary>
        /// {0} is filled with the table and {1} with the column. The row conditions are appended
        /// after WHERE.
        /// </summary>
        private static string SELECT_SQL = "SELECT {1} FROM {0} WHERE";
        private static string FIRST_CHUNK_SQL = "UPDATE [dbo].[{0}] SET {1} = @chunk WHERE";

        /// <summary>
        /// Accepts only word characters, dots and square brackets, for example "[dbo].[Files]".
        /// </summary>
        private static readonly Regex IdentifierRegex = new Regex(@"^[\w\.\[\]]+$");

        private List<Tuple<string, Object>> mWhereParams;
        private int mBufferSize;
        private SqlConnection mSqlConnection;
        private string mTableName;
        private string mColumnName;

        public BinaryFieldHelper(SqlConnection connection, string tableName, string columnName, List<Tuple<string, object>> whereParams, int bufferSize = 0)
        {
            mWhereParams = whereParams;
            // The buffer never goes below the default. A bufferSize of 0 or 500 gives 1,000,000,
            // while 4,000,000 is kept as is.
            mBufferSize = bufferSize > DEFAULT_BUFFER_SIZE ? bufferSize : DEFAULT_BUFFER_SIZE;
            mSqlConnection = connection;
            mTableName = tableName;
            mColumnName = columnName;
        }

        public int CopyTo(Stream stream)
        {
            using (var cmd = prepareCommand(SELECT_SQL, mTableName, mColumnName, mWhereParams, mSqlConnection))
            {
                using (var reader = cmd.ExecuteReader(ReaderBehavior))
                {
                    reader.Read();

                    long bytesRead;
                    long fieldOffset = 0;
                    var buffer = new Byte[mBufferSize];
                    var bytes = 0;
                    // GetBytes returns 0 once fieldOffset passes the end of the value, which ends
                    // the loop. Each pass advances the offset by the amount just written.
                    while ((bytesRead = reader.GetBytes(0, fieldOffset, buffer, 0, mBufferSize)) > 0)
                    {
                        stream.Write(buffer, 0, (Int32)bytesRead);
                        fieldOffset += bytesRead;
                        bytes += (Int32)bytesRead;
                    }

                    stream.Flush();
                    return bytes;
                }
            }
        }

        public void CopyFrom(Stream stream)
        {
            // Sizing the buffer needs stream.Length, so the stream must be able to report its
            // length.
            var buffer = new byte[stream.Length];
            String sqlCommand = FIRST_CHUNK_SQL;

            // read and send the first chunk
            var offset = 0;
            int read;
            // Read may return fewer bytes than asked for, so the loop keeps going until the buffer
            // is full or the stream is exhausted.
            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }

            using (var cmd = prepareCommand(sqlCommand, mTableName, mColumnName, mWhereParams, mSqlConnection))
            {
                // The whole buffer goes as one parameter and replaces the column's entire value.
                cmd.Parameters.Add(new SqlParameter("@chunk", buffer));
                cmd.ExecuteNonQuery();
            }
        }

        private SqlCommand prepareCommand(String sql, String tableName, String columnName, List<Tuple<string, object>> whereParams, SqlConnection connection)
        {
            EnsureSafeIdentifier(tableName);
            EnsureSafeIdentifier(columnName);

            // With pairs ("Id",5) and ("Ver",2), the query becomes "SELECT Data FROM Files WHERE
            // Id=@Id AND Ver=@Ver".
            var query = String.Format(sql, tableName, columnName);
            bool first = true;
            foreach (var t in whereParams)
            {
                EnsureSafeIdentifier(t.Item1);

                if (first)
                    query += " " + t.Item1 + "=@" + t.Item1;
                else
                    query += " AND " + t.Item1 + "=@" + t.Item1;

                first = false;
            }
            SqlCommand cmd = new SqlCommand(query, connection);

            foreach (var t in whereParams)
            {
                // Each pair's name becomes both the column in the query text and the parameter
                // name, and its value is bound here.
                cmd.Parameters.Add(new SqlParameter("@" + t.Item1, t.Item2));
            }

            return cmd;
        }

        private static void EnsureSafeIdentifier(string identifier)
        {
            // A null or empty identifier passes without an exception. Anything else outside the
            // pattern throws ArgumentException.
            if (!string.IsNullOrEmpty(identifier) && !IdentifierRegex.IsMatch(identifier))
            {
                throw new ArgumentException("Invalid SQL identifier.", "identifier");
            }
        }
    }
}
