/*
 * Exposes one varbinary column of one row, chosen by a Guid key, as a forward-only Stream. Each
 * Write issues an UPDATE that appends bytes with SQL Server's .WRITE, while reads, enabled only by
 * allowRead, stream the column through one sequential-access reader opened in the constructor.
 * Table and column names go into the SQL text in brackets with ] doubled; the key and data go as
 * parameters.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;

namespace BridaVel.Utilities.CSharp.Common.DB
{
    public class VarbinaryStream : Stream
    {
        private readonly SqlConnection mConnection;
        private readonly string mTableName;
        private readonly string mBinaryColumn;
        private readonly string mKeyColumn;
        private readonly Guid mKeyValue;

        private SqlDataReader mSQLReader;
        private long mSQLReadPosition;
        private readonly bool mAllowedToRead;

        /// <summary>
        /// Set only by the connection-string constructor, and decides whether Dispose also disposes
        /// the connection.
        /// </summary>
        private bool mConnectionOwner;


        public VarbinaryStream(string connectionString, string tableName, string binaryColumn, string keyColumn, Guid keyValue, bool allowRead = false)
            : this(new SqlConnection(connectionString), tableName, binaryColumn, keyColumn, keyValue, allowRead)
        {
            this.mConnectionOwner = true;
        }

        public VarbinaryStream(SqlConnection connection, string tableName, string binaryColumn, string keyColumn, Guid keyValue, bool allowRead = false)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException("tableName");
            }
            if (string.IsNullOrEmpty(binaryColumn))
            {
                throw new ArgumentNullException("binaryColumn");
            }
            if (string.IsNullOrEmpty(keyColumn))
            {
                throw new ArgumentNullException("keyColumn");
            }

            this.mConnection = connection;
            this.mTableName = tableName;
            this.mBinaryColumn = binaryColumn;
            this.mKeyColumn = keyColumn;
            this.mKeyValue = keyValue;
            this.mAllowedToRead = allowRead;
            if (this.mAllowedToRead)
            {
                this.ReadTopData();
            }
        }

        private void ReadTopData()
        {
            if (this.mConnection.State != System.Data.ConnectionState.Open)
            {
                this.mConnection.Open();
            }

            SqlCommand selectCommand = new SqlCommand(
            @"SELECT TOP 1 [" + this.mBinaryColumn.Replace("]", "]]") + @"]
                                FROM [dbo].[" + this.mTableName.Replace("]", "]]") + @"]
                                WHERE [" + this.mKeyColumn.Replace("]", "]]") + @"] = @id", this.mConnection);
            selectCommand.Parameters.Add(new SqlParameter("@id", this.mKeyValue));
            // SequentialAccess makes GetBytes stream the value in order instead of buffering the
            // row, so offsets only move forward; CloseConnection closes the connection when the
            // reader is disposed.
            this.mSQLReader = selectCommand.ExecuteReader(System.Data.CommandBehavior.SingleResult | System.Data.CommandBehavior.SingleRow | System.Data.CommandBehavior.SequentialAccess | System.Data.CommandBehavior.CloseConnection);
            // Moves the reader onto the row so Read can call GetBytes on column 0, which needs the
            // key to match a row.
            this.mSQLReader.Read();
        }


        public override void Write(byte[] buffer, int index, int count)
        {
            if (this.mConnection.State != System.Data.ConnectionState.Open)
            {
                this.mConnection.Open();
            }

            byte[] chunk = buffer;
            // Example: a buffer of length 10 with index 2 and count 5 sends a 5-byte copy of
            // buffer[2..6]; index 0 with count 10 sends the buffer unchanged.
            if (buffer != null && index >= 0 && count >= 0 && index + count <= buffer.Length && (index != 0 || count != buffer.Length))
            {
                chunk = new byte[count];
                Buffer.BlockCopy(buffer, index, chunk, 0, count);
            }

            // see  http://msdn.microsoft.com/en-us/library/ms177523(v=sql.105).aspx for .WRITE use cases.
            SqlCommand updateCommand = new SqlCommand(
            @"UPDATE [dbo].[" + this.mTableName.Replace("]", "]]") + @"]
                    SET [" + this.mBinaryColumn.Replace("]", "]]") + @"].WRITE(@chunk, NULL, NULL)
                    WHERE [" + this.mKeyColumn.Replace("]", "]]") + @"] = @id", this.mConnection)
            {
                Parameters = { new SqlParameter("@chunk", chunk), new SqlParameter("@id", this.mKeyValue) }
            };

            // .WRITE with a NULL offset appends @chunk to the end of the current value, so
            // successive Write calls build the blob in order; SQL Server rejects .WRITE on a NULL
            // column, so the row needs a non-NULL starting value.
            updateCommand.ExecuteNonQuery();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Reads from where the last call stopped and returns 0 at the end of the value; this
            // needs the stream built with allowRead, since only then is the reader opened.
            long bytesRead = this.mSQLReader.GetBytes(0, this.mSQLReadPosition, buffer, offset, count);
            this.mSQLReadPosition += bytesRead;

            return (int)bytesRead;
        }

        public override bool CanRead
        {
            get { return this.mAllowedToRead; }
        }

        /// <summary>
        /// Disposing the reader also closes the connection through CloseConnection; the connection
        /// object itself is disposed only when this stream created it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.mSQLReader != null)
                {
                    this.mSQLReader.Dispose();
                }
                if (this.mConnectionOwner && this.mConnection != null)
                {
                    this.mConnection.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override void Flush()
        {
        }

        public override bool CanWrite
        {
            get { return true; }
        }

        public override long Length
        {
            get { throw new NotSupportedException(); }
        }

        public override long Position
        {
            // Counts bytes read so far; writes don't move it.
            get { return this.mSQLReadPosition; }
            set { throw new NotSupportedException(); }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
    }
}
