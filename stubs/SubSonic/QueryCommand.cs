// Stand-in for the outside library SubSonic 3 (no registry here serves it): only the members this project calls, written from its callers.
using System.Collections.Generic;
using System.Data;

namespace SubSonic
{
    /// <summary>
    /// 一条待执行的SQL语句或存储过程及其参数
    /// </summary>
    public class QueryCommand
    {
        public QueryCommand(string sql)
        {
            CommandSql = sql;
            CommandType = CommandType.Text;
            Parameters = new List<QueryParameter>();
        }

        public string CommandSql { get; set; }

        public CommandType CommandType { get; set; }

        public List<QueryParameter> Parameters { get; private set; }

        public void AddParameter(string parameterName, object value, DbType dataType)
        {
            Parameters.Add(new QueryParameter { ParameterName = parameterName, ParameterValue = value, DataType = dataType });
        }

        public void AddParameter(string parameterName, object value)
        {
            Parameters.Add(new QueryParameter { ParameterName = parameterName, ParameterValue = value });
        }
    }

    /// <summary>
    /// 命令参数
    /// </summary>
    public class QueryParameter
    {
        public string ParameterName { get; set; }

        public object ParameterValue { get; set; }

        public DbType? DataType { get; set; }
    }
}
