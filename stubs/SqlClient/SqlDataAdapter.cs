// SQL Server 的替身：System.Data.SqlClient.SqlDataAdapter 在 SQLite 上，只含代码调用的成员
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    internal sealed class SqlDataAdapter
    {
        private readonly SqlCommand selectCommand;

        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
        {
            selectCommand = new SqlCommand(selectCommandText, selectConnection);
        }

        /// <summary>
        /// Read-only here, unlike SqlClient, where SelectCommand can also be set to another
        /// command.
        /// </summary>
        public SqlCommand SelectCommand
        {
            get { return selectCommand; }
        }

        // 与 SqlClient 一样：连接没打开时 Fill 自己打开、用完关上
        public int Fill(DataTable dataTable)
        {
            using (SqliteCommand cmd = selectCommand.ToSqlite())
            using (SqliteDataAdapter sda = new SqliteDataAdapter(cmd))
            {
                return sda.Fill(dataTable);
            }
        }

        // 一批几条 select：每个结果集一张表，Table、Table1……
        public int Fill(DataSet dataSet)
        {
            using (SqliteCommand cmd = selectCommand.ToSqlite())
            using (SqliteDataAdapter sda = new SqliteDataAdapter(cmd))
            {
                return sda.Fill(dataSet);
            }
        }
    }
}
