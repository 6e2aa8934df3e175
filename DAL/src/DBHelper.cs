/*
 * Static helpers that run SQL text against the database named by the SELVOZA connection string and
 * return a DataTable, a DataSet, an affected-row count or a single value. Every call opens its own
 * SqlConnection inside a using block, so no connection stays open between calls and no transaction
 * spans two calls. Each overload pair differs only in whether SqlParameters are attached to the
 * command.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;

namespace DAL
{
    public class DBHelper
    {
        /// <summary>
        /// This is read once, when the class is first used. If the SELVOZA entry is missing,
        /// ConnectionStrings returns null and the static initializer fails, so every method of the
        /// class then throws TypeInitializationException.
        /// </summary>
        private static string connstr = ConfigurationManager.ConnectionStrings["SELVOZA"].ConnectionString;
        public static DataTable SelectCommand(string sql)
        {
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                DataTable dt = new DataTable();
                // The adapter opens the closed connection for Fill and closes it again afterwards,
                // so no explicit Open is needed here. The using block disposes the connection
                // either way.
                SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
                sda.Fill(dt);
                return dt;
            }
        }


        /// <summary>
        /// 选择执行语句 执行SQL语句并返回一个DataTable   引用方法（---调用带参数的方法 传入一个带参数的数组 ---）
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="pars">param 参数数组（variableName, size, direction, dbType, sourceColumn, sourceVersion, isNullable, precision, scale, value,IfNull）。</param>
        public static DataTable SelectCommand(string sql, params SqlParameter[] pars)
        {
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
                // The parameters go into the adapter's own SelectCommand. A SqlParameter that
                // already belongs to another command's collection cannot be added again, so
                // callers must build fresh parameters for each call.
                sda.SelectCommand.Parameters.AddRange(pars);
                sda.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// 执行增删改语句 返回受影响的行数-- -调用无参数的方法
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>返回影响的行数</returns>
        public static int ExecuteCommand(string sql)
        {
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                conn.Open();
                // ExecuteNonQuery returns the number of rows changed by INSERT, UPDATE and DELETE,
                // and -1 for other statements.
                return cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// 执行增删改语句 返回受影响的行数-----调用需要参数的方法
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="pars">参数集</param>
        /// <returns>返回影响的行数</returns>
        public static int ExecuteCommand(string sql, params SqlParameter[] pars)
        {
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddRange(pars);
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// 执行选择语句 返回结果集的第一行第一列
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>返回结果集的第一行第一列</returns>
        public static object ExecuteScalar(string sql)
        {
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                conn.Open();
                // Returns null when the query yields no rows and DBNull.Value when the first
                // column of the first row is NULL. All other rows and columns are ignored.
                return cmd.ExecuteScalar();
            }
        }
        /// <summary>
        /// 执行选择语句 返回结果集的第一行第一列-----调用需要参数的方法
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="pars">参数集</param>
        /// <returns>返回结果集的第一行第一列</returns>
        public static object ExecuteScalar(string sql, params SqlParameter[] pars)
        {
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddRange(pars);
                conn.Open();
                // Uses the same first-row, first-column rule as the overload above: null for no
                // rows, DBNull.Value for a NULL cell.
                return cmd.ExecuteScalar();
            }
        }
        /// <summary>
        /// 执行SQL语句并返回一个DataSet
        /// </summary>
        /// <param name="sql">要执行的SQL查询语句</param>
        /// <returns>返回的DataSet</returns>
        public static DataSet SelectDataSet(string sql)
        {
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                DataSet ds = new DataSet();
                // The connection is opened here, so Fill leaves it open and the explicit Close
                // ends it. Fill adds one DataTable to the DataSet for each result set the batch
                // returns.
                conn.Open();
                SqlDataAdapter sda = new SqlDataAdapter(sql, conn);
                sda.Fill(ds);
                conn.Close();
                return ds;
            }
        }
    }
}
