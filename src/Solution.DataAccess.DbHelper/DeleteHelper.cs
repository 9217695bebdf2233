using SubSonic;
using SubSonic.DataProviders;

namespace Solution.DataAccess.DbHelper
{
    /// <summary>
    /// 删除帮助类
    /// </summary>
    public class DeleteHelper
    {
        /// <summary>
        /// 执行删除语句
        /// </summary>
        /// <param name="sql">删除语句</param>
        /// <returns>删除的记录数</returns>
        public int Delete(string sql)
        {
            // The SQL runs exactly as given, with no parameters. The return value is the number of
            // affected rows.
            return DataProvider.ExecuteQuery(new QueryCommand(sql));
        }
    }
}
