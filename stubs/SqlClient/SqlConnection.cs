// SQL Server 的替身：System.Data.SqlClient.SqlConnection 在 SQLite 上（经 Mono.Data.Sqlite），只含代码调用的成员
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    internal sealed class SqlConnection : IDisposable
    {
        // Data Source=|DataDirectory|site.db：|DataDirectory| 由 Mono.Data.Sqlite 按 AppDomain 的 "DataDirectory" 展开
        internal readonly SqliteConnection Sqlite;

        public SqlConnection(string connectionString)
        {
            Sqlite = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }
    }
}
