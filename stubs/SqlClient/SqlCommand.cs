// SQL Server 的替身：System.Data.SqlClient.SqlCommand 在 SQLite 上，执行前把 T-SQL 改写成 SQLite 的（见 TSql.cs）
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    internal sealed class SqlCommand
    {
        private readonly string commandText;
        private readonly SqlConnection connection;
        private readonly SqlParameterCollection parameters = new SqlParameterCollection();

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            commandText = cmdText;
            this.connection = connection;
        }

        public SqlParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = ToSqlite())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        // SQL Server 的 count(*) 是 int，SQLite 给 Int64：放得下就还成 int（DAL 里是 (int) 拆箱）
        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = ToSqlite())
            {
                object obj = cmd.ExecuteScalar();
                if (obj is long && (long)obj >= int.MinValue && (long)obj <= int.MaxValue)
                {
                    return (int)(long)obj;
                }
                return obj;
            }
        }

        internal SqliteCommand ToSqlite()
        {
            // SqlClient sends CommandText to the server unchanged; this stub first rewrites it
            // from T-SQL through TSql.ToSqlite, then copies each parameter's name and value.
            SqliteCommand cmd = new SqliteCommand(TSql.ToSqlite(commandText), connection.Sqlite);
            foreach (SqlParameter p in parameters.Items)
            {
                cmd.Parameters.Add(new SqliteParameter(p.Name, p.Value));
            }
            return cmd;
        }
    }
}
