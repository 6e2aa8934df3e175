/*
 * Static helpers that run SQL against the "Connection" connection string. Each method opens its
 * own SqlConnection inside a using block, so no connection or transaction is shared between calls.
 * The parameter overloads attach SqlParameter arrays built by the caller. A SqlParameter can
 * belong to only one collection, so callers need fresh parameter objects for each call.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace DAL
{
    /// <summary>
    /// SQL帮助类
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Read once at type initialization. A missing "Connection" entry makes the first use of
        /// the class fail with a TypeInitializationException.
        /// </summary>
        static string connstr = ConfigurationManager.ConnectionStrings["Connection"].ConnectionString;

        /// <summary>
        /// 查询语句
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable SelectCommand(string sql)
        {
            using (SqlConnection con = new SqlConnection(connstr))
            {
                DataTable dt = new DataTable();
                SqlDataAdapter apter = new SqlDataAdapter(sql, con);
                // Fill opens the closed connection itself and closes it when done, and the using
                // block then disposes it.
                apter.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// 带参数的查询语句
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable SelectCommand(string sql, params SqlParameter[] pars)
        {
            using (SqlConnection con = new SqlConnection(connstr))
            {
                DataTable dt = new DataTable();
                SqlDataAdapter apter = new SqlDataAdapter(sql, con);
                // AddRange ties the parameters to this command, so passing the same objects to
                // another call throws.
                apter.SelectCommand.Parameters.AddRange(pars);
                apter.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// 增删改
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static int ExecuteCommand(string sql)
        {
            using (SqlConnection con = new SqlConnection(connstr))
            {
                SqlCommand cmd = new SqlCommand(sql, con);
                con.Open();
                // Returns the number of rows the statement affected.
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 带参数的增删改
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="pars"></param>
        /// <returns></returns>
        public static int ExecuteCommand(string sql, params SqlParameter[] pars)
        {
            using (SqlConnection con = new SqlConnection(connstr))
            {
                SqlCommand cmd = new SqlCommand(sql, con);
                // Same as the plain overload, with the caller's parameters attached first.
                cmd.Parameters.AddRange(pars);
                con.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 返回第一行第一列
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static object ExecuteScalar(string sql)
        {
            using (SqlConnection con = new SqlConnection(connstr))
            {
                SqlCommand cmd = new SqlCommand(sql, con);
                con.Open();
                // Returns the first column of the first row, or null when the query returns no
                // rows.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 带参数的返回第一行第一列
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="pars"></param>
        /// <returns></returns>
        public static object ExecuteScalar(string sql, params SqlParameter[] pars)
        {
            using (SqlConnection con = new SqlConnection(connstr))
            {
                SqlCommand cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddRange(pars);
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataSet SelectDataSet(string sql)
        {
            using (SqlConnection con = new SqlConnection(connstr))
            {
                DataSet dataset = new DataSet();
                // The connection is opened explicitly, so Fill leaves it open, and Close runs
                // before Dispose.
                con.Open();
                SqlDataAdapter apter = new SqlDataAdapter(sql, con);
                // A batch of several SELECTs fills one table per result set, named Table, Table1
                // and so on.
                apter.Fill(dataset);
                con.Close();
                return dataset;
            }
        }

    }
}
