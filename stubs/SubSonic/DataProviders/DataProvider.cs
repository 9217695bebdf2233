// Stand-in for the outside library SubSonic 3 (no registry here serves it): only the members this project calls, written from its callers.
// It hands the work on to MySqlConnector; the connection string is the host's config entry named "Solution".
using System;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace SubSonic.DataProviders
{
    /// <summary>
    /// 数据提供者：从配置文件取得连接并执行QueryCommand
    /// </summary>
    public static class DataProvider
    {
        private const string ConnectionStringName = "Solution";

        public static int ExecuteQuery(QueryCommand qry)
        {
            using (MySqlConnection conn = CreateConnection())
            using (MySqlCommand cmd = CreateCommand(qry, conn))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(QueryCommand qry)
        {
            using (MySqlConnection conn = CreateConnection())
            using (MySqlCommand cmd = CreateCommand(qry, conn))
            {
                return cmd.ExecuteScalar();
            }
        }

        public static DataTable ExecuteDataTable(QueryCommand qry)
        {
            using (MySqlConnection conn = CreateConnection())
            using (MySqlCommand cmd = CreateCommand(qry, conn))
            {
                DataTable table = new DataTable();
                new MySqlDataAdapter(cmd).Fill(table);
                return table;
            }
        }

        private static MySqlConnection CreateConnection()
        {
            MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings[ConnectionStringName].ConnectionString);
            conn.Open();
            return conn;
        }

        private static MySqlCommand CreateCommand(QueryCommand qry, MySqlConnection conn)
        {
            MySqlCommand cmd = new MySqlCommand(qry.CommandSql, conn) { CommandType = qry.CommandType };
            foreach (QueryParameter p in qry.Parameters)
            {
                MySqlParameter parameter = cmd.CreateParameter();
                parameter.ParameterName = p.ParameterName;
                if (p.DataType.HasValue) parameter.DbType = p.DataType.Value;
                parameter.Value = p.ParameterValue ?? DBNull.Value;
                cmd.Parameters.Add(parameter);
            }
            return cmd;
        }
    }
}
