/*
 * Deletes and updates Position rows by their Branch_Id foreign key value rather than by primary
 * key. The delete overloads build a SQL delete text, run it through DeleteHelper, drop the
 * matching rows from the cached Position list when caching is on, and write a usage log entry. The
 * update overloads fold one or two column/value pairs into a dictionary and build a default log
 * message when none is given. All of them funnel into the dictionary overload, which hands one
 * equality condition on Branch_Id to UpdateValue for the database write, cache refresh and
 * logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Linq.Expressions;
using DotNet.Utilities;
using SubSonic.Query;
using Solution.DataAccess.DataModel;
using Solution.DataAccess.Model;
using Solution.DataAccess.DbHelper;
using Solution.DataAccess.DbHelper.ConditionFun;

namespace Solution.Logic.Managers
{
    ///PositionBll表业务逻辑类
    public partial class PositionBll : LogicBase
    {
        #region 根据Branch_Id表字段删除表记录
        /// <summary>
        /// 删除表记录
        /// </summary>
        /// <param name="page"></param>
        /// <param name="id"></param>
        public void DeleteByBranch_Id(Page page, int id)
        {
            // The id is an int, so the formatted text holds only digits; for id 7 the where clause
            // compares the Branch_Id column constant with 7.
            string sqlText = string.Format("delete from {0} where {1} = {2}", PositionTable.TableName, PositionTable.Branch_Id, id);

            DeleteHelper delete = new DeleteHelper();
            delete.Delete(sqlText);

            // The database delete has already run, so this only drops cached rows with the same
            // Branch_Id and the cached list stays in step without a full reload.
            if (CommonBll.IsUseCache())
            {
                this.DelCache(a => a.Branch_Id == id);
            }
            // The message keeps a literal {0} placeholder and is passed to UseLogBll as it stands.
            UseLogBll.GetInstence().Save(page, "{0}删除了Position表Branch_Id值为【" + id.ToString() + "】的记录！");
        }



        /// <summary>
        /// 根据Id批量删除表记录By Branch_Id
        /// </summary>
        /// <param name="page"></param>
        /// <param name="id"></param>
        public void DeleteByBranch_Id(Page page, int[] id)
        {
            // A null or empty array returns before any SQL is built, so the database, cache and
            // log are all left untouched.
            if (id == null || id.Length == 0) { return; }

            // For ids {3, 5, 9} this joins to "3,5,9", giving an in (3,5,9) clause; the same text
            // is reused in the log message.
            string strIds = String.Join(",", id);
            string sqlText = string.Format("delete from {0} where {1} in ({2})", PositionTable.TableName, PositionTable.Branch_Id, strIds);

            DeleteHelper delete = new DeleteHelper();
            delete.Delete(sqlText);

            if (CommonBll.IsUseCache())
            {
                var ids = id.ToList();
                // Each id makes its own predicate pass over the cached list, so n ids mean n
                // scans; each lambda captures the current loop value.
                foreach (var i in ids)
                {
                    this.DelCache(a => a.Branch_Id == i);
                }
            }

            UseLogBll.GetInstence().Save(page, "{0}删除了Position表Branch_Id值为【" + strIds + "】的记录！");
        }
        #endregion

        #region 根据外键Branch_Id更新记录
        /// <summary>
        /// 根据外键Branch_Id更新记录
        /// </summary>
        /// <param name="page"></param>
        /// <param name="Branch_Id"></param>
        /// <param name="dic"></param>
        /// <param name="content"></param>
        public void UpdateValue_For_Branch_Id(Page page, int Branch_Id, Dictionary<string, object> dic, string content = "", Boolean isCache = true)
        {
            // An empty content string is replaced by a default message naming the Branch_Id; text
            // supplied by the caller is kept unchanged.
            content = content != "" ? content : "{0}修改了Position表外键Branch_Id值为" + Branch_Id + "的所有记录。";
            // A single And/Equals condition on Branch_Id, so every row carrying that foreign key
            // value is updated, not just one.
            List<SqlqueryCondition> wheres = new List<SqlqueryCondition>{
                new SqlqueryCondition(ConstraintType.And, PositionTable.Branch_Id, Comparison.Equals, Branch_Id, false, false)
            };
            // UpdateValue writes the database and, when caching is on and isCache is true, clears
            // the whole cached list and reloads it.
            UpdateValue(page, dic, wheres, content, isCache);
        }




        /// <summary>
        /// 根据外键Branch_Id更新单列值
        /// </summary>
        /// <param name="page"></param>
        /// <param name="Branch_Id"></param>
        public void UpdateValue_For_Branch_Id(Page page, int Branch_Id, string columnName, object columnValue, string content = "", Boolean isCache = true)
        {
            content = content != "" ? content : "{0}修改了Position表外键Branch_Id值为" + Branch_Id + "的所有记录，将" + columnName + "字段值修改为" + columnValue;

            Dictionary<string, object> temp = new Dictionary<string, object>();
            // The column name and value become the only dictionary entry handed to the dictionary
            // overload.
            temp.Add(columnName, columnValue);

            this.UpdateValue_For_Branch_Id(page, Branch_Id, temp, content, isCache);
        }



        /// <summary>
        /// 根据外键Branch_Id更新单列值
        /// </summary>
        /// <param name="page"></param>
        /// <param name="Branch_Id"></param>
        public void UpdateValue_For_Branch_Id(Page page, int Branch_Id, string columnName1, object columnValue1, string columnName2, object columnValue2, string content = "", Boolean isCache = true)
        {
            content = content != "" ? content : "{0}修改了Position表外键Branch_Id值为" + Branch_Id + "的所有记录，将" + columnName1 + "字段值修改为" + columnValue1 + "，" + columnName2 + "字段值修改为" + columnValue2;

            Dictionary<string, object> temp = new Dictionary<string, object>();
            temp.Add(columnName1, columnValue1);
            // Dictionary.Add throws if columnName1 and columnName2 are the same name.
            temp.Add(columnName2, columnValue2);

            this.UpdateValue_For_Branch_Id(page, Branch_Id, temp, content, isCache);
        }
        #endregion


    }
}
