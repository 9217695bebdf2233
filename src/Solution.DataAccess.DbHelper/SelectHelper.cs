/*
 * Builds SELECT and COUNT statements for the table named after the entity class T, quoted with
 * backticks, and runs them through DataProvider. GetRecordCount and GetColumnsValue both build on
 * the same pieces as SelectDataTable, and the shared GetWhere is also used by UpdateHelper.
 * GetWhere writes the WHERE text and also adds the matching parameters to the command it is given.
 * So each caller creates the QueryCommand first, calls GetWhere while building the SQL, and only
 * then assigns CommandSql.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using SubSonic;
using SubSonic.DataProviders;
using Solution.DataAccess.DbHelper.ConditionFun;

namespace Solution.DataAccess.DbHelper
{
    /// <summary>
    /// 查询帮助类（实体类名即表名）
    /// </summary>
    public class SelectHelper
    {
        #region 获取记录数
        /// <summary>
        /// 根据条件获取表记录数
        /// </summary>
        /// <typeparam name="T">数据实体类</typeparam>
        /// <param name="wheres">筛选条件，为null则查询所有</param>
        /// <param name="norepeat">是否过滤重复记录</param>
        /// <returns></returns>
        public int GetRecordCount<T>(List<SqlqueryCondition> wheres = null, bool norepeat = false)
        {
            QueryCommand command = new QueryCommand("");
            // The full select, including DISTINCT when norepeat is set, becomes a derived table,
            // so COUNT(*) counts distinct rows rather than all matches. MySQL requires the alias t
            // on a derived table.
            string sql = "SELECT " + (norepeat ? "DISTINCT " : "") + "* FROM `" + typeof(T).Name + "`" + GetWhere(wheres, command);
            command.CommandSql = "SELECT COUNT(*) FROM (" + sql + ") t";
            return System.Convert.ToInt32(DataProvider.ExecuteScalar(command));
        }
        #endregion

        #region 获取指定字段值
        /// <summary>
        /// 获取符合条件的第一条记录的指定字段值，没有记录则返回null
        /// </summary>
        /// <typeparam name="T">数据实体类</typeparam>
        /// <param name="columnName">字段名</param>
        /// <param name="wheres">筛选条件，为null则查询所有</param>
        /// <param name="sorts">排序字段，为null则为Id DESC</param>
        /// <returns></returns>
        public object GetColumnsValue<T>(string columnName, List<SqlqueryCondition> wheres = null, List<string> sorts = null)
        {
            // top = 1 with pageIndex and pageSize left at 0 produces LIMIT 1. With no sorts the
            // order is Id DESC, so the row with the highest Id is read.
            DataTable table = SelectDataTable<T>(false, 1, new List<string> { columnName }, 0, 0, wheres, sorts);
            // Rows[0][0] is the single requested column. A NULL column value comes back as
            // DBNull.Value, not null; null is returned only when there are no rows.
            return table.Rows.Count == 0 ? null : table.Rows[0][0];
        }
        #endregion

        #region 获取DataTable
        /// <summary>
        /// 获取DataTable
        /// </summary>
        /// <typeparam name="T">数据实体类</typeparam>
        /// <param name="norepeat">是否过滤重复，为true则不重复</param>
        /// <param name="top">显示前多少条记录，若为0则获取全部</param>
        /// <param name="columns">选中的字段集合，若为null则查询全部</param>
        /// <param name="pageIndex">当前页数（从1开始），pageSize或pageIndex中的任何一个为0将显示所有记录</param>
        /// <param name="pageSize">每页多少条，pageSize或pageIndex中的任何一个为0将显示所有记录</param>
        /// <param name="wheres">筛选条件，为null则查询所有</param>
        /// <param name="sorts">排序字段，为null则为Id DESC</param>
        /// <returns></returns>
        public DataTable SelectDataTable<T>(bool norepeat = false, int top = 0, List<string> columns = null, int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null, List<string> sorts = null)
        {
            QueryCommand command = new QueryCommand("");
            StringBuilder sql = new StringBuilder("SELECT ");
            if (norepeat) sql.Append("DISTINCT ");
            // Column names are joined into the SQL text as given. An empty list is treated like
            // null and selects every column.
            sql.Append(columns == null || columns.Count == 0 ? "*" : string.Join(",", columns));
            sql.Append(" FROM `").Append(typeof(T).Name).Append("`");
            sql.Append(GetWhere(wheres, command));
            // With no sorts the table must have an Id column, because ORDER BY Id DESC is always
            // written.
            sql.Append(" ORDER BY ").Append(sorts == null || sorts.Count == 0 ? "Id DESC" : string.Join(",", sorts));
            if (pageIndex > 0 && pageSize > 0)
            {
                // Paging wins over top. For example, pageIndex 3 and pageSize 20 gives LIMIT
                // 40,20, which returns rows 41 to 60.
                sql.Append(" LIMIT ").Append((pageIndex - 1) * pageSize).Append(",").Append(pageSize);
            }
            else if (top > 0)
            {
                sql.Append(" LIMIT ").Append(top);
            }
            command.CommandSql = sql.ToString();
            return DataProvider.ExecuteDataTable(command);
        }
        #endregion

        #region 生成WHERE语句
        /// <summary>
        /// 根据条件生成WHERE语句，字段值加入command的参数
        /// </summary>
        /// <param name="wheres">筛选条件，为null则返回空字符串</param>
        /// <param name="command">执行命令</param>
        /// <returns></returns>
        internal static string GetWhere(List<SqlqueryCondition> wheres, QueryCommand command)
        {
            // Returning an empty string lets callers append the result unconditionally. With no
            // conditions, every row is selected or updated.
            if (wheres == null || wheres.Count == 0) return "";

            StringBuilder sql = new StringBuilder(" WHERE ");
            for (int i = 0; i < wheres.Count; i++)
            {
                SqlqueryCondition where = wheres[i];
                // Conditions are joined only with AND. For example, a first condition that opens a
                // parenthesis and a second that closes one give " WHERE (A = @w0 AND B = @w1)".
                if (i > 0) sql.Append(" AND ");
                if (where.IsOpenParenthesis) sql.Append("(");
                // Every condition is an equality test. The column name goes into the text, while
                // the value is sent only as parameter @w plus its index.
                sql.Append(where.ColumnName).Append(" = @w").Append(i);
                if (where.IsCloseParenthesis) sql.Append(")");
                // Names use the list index, so they are unique within one call and do not clash
                // with UpdateHelper's @s names in the same command.
                command.AddParameter("@w" + i, where.Value);
            }
            return sql.ToString();
        }
        #endregion
    }
}
