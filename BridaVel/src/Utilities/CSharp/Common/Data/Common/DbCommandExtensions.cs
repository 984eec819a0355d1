/*
 * Adds a named parameter to any DbCommand through the provider's own CreateParameter, so the same
 * call works for each ADO.NET provider.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;

namespace BridaVel.Utilities.CSharp.Common.Data.Common
{
    public static class DbCommandExtensions
    {
        #region Methods

        public static void AddParameterWithValue(this DbCommand dbCommand, string parameterName, object parameterValue)
        {
            DbParameter parameter = dbCommand.CreateParameter();
            parameter.ParameterName = parameterName;
            // ADO.NET sends SQL NULL for DBNull.Value, not for a CLR null.
            parameter.Value = parameterValue ?? DBNull.Value;
            dbCommand.Parameters.Add(parameter);
        }
        #endregion Methods
    }
}
