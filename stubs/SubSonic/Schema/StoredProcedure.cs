// Stand-in for the outside library SubSonic 3 (no registry here serves it): only the members this project calls, written from its callers.
using System.Data;
using SubSonic.DataProviders;

namespace SubSonic.Schema
{
    /// <summary>
    /// 存储过程：名称与参数放在Command中，Execute时在数据库上运行
    /// </summary>
    public class StoredProcedure
    {
        public StoredProcedure(string spName)
        {
            Command = new QueryCommand(spName) { CommandType = CommandType.StoredProcedure };
        }

        public QueryCommand Command { get; private set; }

        public int Execute()
        {
            return DataProvider.ExecuteQuery(Command);
        }

        public object ExecuteScalar()
        {
            return DataProvider.ExecuteScalar(Command);
        }
    }
}
