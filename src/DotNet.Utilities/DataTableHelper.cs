/*
 * Extension methods over DataTable: one reads a field from the first row a Select filter matches,
 * the other builds a same-schema table holding a node and its descendants in depth-first order.
 * DataTableTidyUp copies the root row, then AddChildren scans the whole source at each level and
 * recurses on each child. Ids are compared as strings.
 */
using System.Data;

namespace DotNet.Utilities
{
    /// <summary>
    /// DataTable操作帮助类
    /// </summary>
    public static class DataTableHelper
    {
        #region 查找字段值
        /// <summary>
        /// 获取DataTable中符合筛选条件的第一行的指定字段值，没有则返回null
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="filter">筛选条件，如 Id = 5</param>
        /// <param name="colName">字段名</param>
        /// <returns></returns>
        public static object DataTable_Find_Value(this DataTable dt, string filter, string colName)
        {
            DataRow[] rows = dt.Select(filter);
            // A matched row whose field holds no value gives DBNull.Value, not null.
            return rows.Length == 0 ? null : rows[0][colName];
        }
        #endregion

        #region 树形整理
        /// <summary>
        /// 整理树形DataTable：取出Id为parentValue的记录（存在时）及其下所有记录，每个父节点后紧跟其子节点
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="idName">主键字段名</param>
        /// <param name="parentIdName">父Id字段名</param>
        /// <param name="parentValue">父节点Id值</param>
        /// <returns></returns>
        public static DataTable DataTableTidyUp(this DataTable dt, string idName, string parentIdName, int parentValue)
        {
            // Clone copies only the columns, so ImportRow can append row copies to an empty table.
            DataTable result = dt.Clone();
            foreach (DataRow row in dt.Rows)
            {
                if (row[idName] + "" == parentValue + "") result.ImportRow(row);
            }
            AddChildren(dt, result, idName, parentIdName, parentValue + "");
            return result;
        }

        /// <summary>
        /// 依次加入父节点的子节点，每个子节点后紧跟其下级
        /// </summary>
        private static void AddChildren(DataTable dt, DataTable result, string idName, string parentIdName, string parentValue)
        {
            foreach (DataRow row in dt.Rows)
            {
                string id = row[idName] + "";
                // Skips rows that are not children, and any row that is its own parent, which
                // would otherwise recurse on itself endlessly.
                if (row[parentIdName] + "" != parentValue || id == parentValue) continue;

                result.ImportRow(row);
                // Recursing before moving to the next sibling puts each subtree right after its
                // parent: with root 1 and rows 2 (parent 1), 3 (parent 2) and 4 (parent 1), the
                // order is 1, 2, 3, 4.
                AddChildren(dt, result, idName, parentIdName, id);
            }
        }
        #endregion
    }
}
