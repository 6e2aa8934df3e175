// SQL Server 的替身：System.Data.SqlClient.SqlParameter 与参数集合在 SQLite 上，只含代码调用的成员
using System.Collections.Generic;

namespace System.Data.SqlClient
{
    // DAL 的公开方法 DBHelper/SqlHelper.SelectCommand(sql, params SqlParameter[]) 以它为参数类型，所以是 public
    public sealed class SqlParameter
    {
        internal readonly string Name;
        internal readonly object Value;

        public SqlParameter(string parameterName, object value)
        {
            Name = parameterName;
            // Null turns into DBNull here; SqlClient keeps null, and then reports the parameter as
            // not supplied.
            Value = value ?? DBNull.Value;
        }
    }

    internal sealed class SqlParameterCollection
    {
        internal readonly List<SqlParameter> Items = new List<SqlParameter>();

        public void AddRange(SqlParameter[] values)
        {
            Items.AddRange(values);
        }

        public SqlParameter AddWithValue(string parameterName, object value)
        {
            SqlParameter p = new SqlParameter(parameterName, value);
            Items.Add(p);
            return p;
        }
    }
}
