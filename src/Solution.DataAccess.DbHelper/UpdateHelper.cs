/*
 * Updates the table named after entity class T, setting each dictionary column to its value
 * through parameters @s0, @s1 and so on. It reuses SelectHelper.GetWhere for the filter, so both
 * parameter sets end up on the same command.
 */
using System.Collections.Generic;
using SubSonic;
using SubSonic.DataProviders;
using Solution.DataAccess.DbHelper.ConditionFun;

namespace Solution.DataAccess.DbHelper
{
    /// <summary>
    /// 更新帮助类（实体类名即表名）
    /// </summary>
    public class UpdateHelper
    {
        /// <summary>
        /// 将字典中的字段值更新到符合条件的记录
        /// </summary>
        /// <typeparam name="T">数据实体类</typeparam>
        /// <param name="dic">字典，Key为字段名，Value为新值</param>
        /// <param name="wheres">筛选条件，为null则更新所有记录</param>
        /// <returns>更新的记录数</returns>
        public int Update<T>(Dictionary<string, object> dic, List<SqlqueryCondition> wheres = null)
        {
            QueryCommand command = new QueryCommand("");
            List<string> sets = new List<string>();
            foreach (KeyValuePair<string, object> item in dic)
            {
                // The name comes from the number of sets already added, so the first item is @s0
                // and the second is @s1.
                string parameterName = "@s" + sets.Count;
                sets.Add(item.Key + " = " + parameterName);
                command.AddParameter(parameterName, item.Value);
            }
            // GetWhere adds its @w parameters to this same command. With null or empty wheres,
            // every row in the table is updated.
            command.CommandSql = "UPDATE `" + typeof(T).Name + "` SET " + string.Join(",", sets) + SelectHelper.GetWhere(wheres, command);
            // Returns the affected-row count reported by the provider.
            return DataProvider.ExecuteQuery(command);
        }
    }
}
