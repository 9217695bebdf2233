/*
 * Writes Position records and keeps the cached list consistent with each write. Every method
 * follows one order: change the database, then adjust the cache if caching is enabled, then write
 * a usage log entry. Single-row saves and deletes patch the cached list in place, while lambda
 * deletes, sort updates and condition updates clear the cache and reload it through GetList(true).
 * The id-based UpdateValue overloads patch the cached model directly and then call the
 * condition-based UpdateValue with isCache false, so the cache is not rebuilt a second time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Linq.Expressions;
using FineUI;
using DotNet.Utilities;
using SubSonic.Query;
using Solution.DataAccess.DataModel;
using Solution.DataAccess.Model;
using Solution.DataAccess.DbHelper;
using Solution.DataAccess.DbHelper.ConditionFun;

namespace Solution.Logic.Managers
{
    /// <summary>
    /// Position表业务逻辑类--数据修改
    /// </summary>
    public partial class PositionBll : LogicBase
    {
        #region 新增 编辑表记录
        /// <summary>
        /// 新增或编辑表记录
        /// </summary>
        /// <param name="page"></param>
        /// <param name="model"></param>
        public void Save(Page page, DataAccess.DataModel.Position model, Boolean isCache = true)
        {
            try
            {
                // Id 0 marks a new record; the flag is read before Save so the log can say whether
                // the record was added or edited.
                bool isAdd = model.Id == 0;
                model.Save();             //更新数据到数据库

                if (CommonBll.IsUseCache() && isCache)
                {
                    // SetModelForCache copies the saved entity and replaces any cached entry with
                    // the same Id.
                    this.SetModelForCache(model);
                }


                UseLogBll.GetInstence().Save(page, "{0}" + (isAdd ? "添加" : "编辑") + "Position记录成功，ID为【" + model.Id + "】");
            }
            catch (Exception ex)
            {
                string msg = "执行PositionBll.Save()函数出错！";
                CommonBll.WriteLog(msg, ex);
                // The exception is logged and rethrown with its original stack trace; after a
                // failed save neither the cache nor the usage log is changed.
                throw;
            }
        }
        #endregion

        #region 根据Id删除记录
        /// <summary>
        /// 根据Id删除记录
        /// </summary>
        /// <param name="page"></param>
        /// <param name="id"></param>
        public void Delete(Page page, int id)
        {
            // id is an int, so the where clause holds only digits, for example the Id column equal
            // to 12.
            string sqlText = string.Format("delete from {0} where {1} = {2}", PositionTable.TableName, PositionTable.Id, id);

            DeleteHelper delete = new DeleteHelper();
            delete.Delete(sqlText);

            if (CommonBll.IsUseCache())
            {
                // Only the matching cached entry is removed; the rest of the list stays loaded.
                this.DelCache(id);
            }

            UseLogBll.GetInstence().Save(page, "{0}删除了Position表id为【" + id.ToString() + "】的记录！");
        }



        /// <summary>
        /// 根据Id批量删除表记录
        /// </summary>
        /// <param name="page"></param>
        /// <param name="id"></param>
        public void Delete(Page page, int[] id)
        {
            // Null or empty input returns without touching the database, the cache or the log.
            if (id == null || id.Length == 0) { return; }

            string strIds = String.Join(",", id);
            string sqlText = string.Format("delete from {0} where {1} in ({2})", PositionTable.TableName, PositionTable.Id, strIds);

            DeleteHelper delete = new DeleteHelper();
            delete.Delete(sqlText);

            if (CommonBll.IsUseCache())
            {
                // The List<int> is passed as IEnumerable, and each boxed int removes its own
                // cached entry.
                this.DelCache(id.ToList());
            }

            UseLogBll.GetInstence().Save(page, "{0}删除了Position表id为【" + strIds + "】的记录！");
        }



        /// <summary>
        /// 根据Lambda表达式删除表记录
        /// </summary>
        /// <param name="page"></param>
        /// <param name="expression"></param>
        public void Delete(Page page, Expression<Func<DataAccess.DataModel.Position, bool>> expression)
        {

            // The lambda is applied by the data-model delete, so which rows went is not known
            // here; the cache is therefore dropped and reloaded in full.
            DataAccess.DataModel.Position.Delete(expression);

            if (CommonBll.IsUseCache())
            {
                this.DelAllCache();
                // Reloading right after the clear rebuilds the cache from the database now instead
                // of on the next read.
                this.GetList(true);
            }

            UseLogBll.GetInstence().Save(page, "{0}删除了Position表记录！");
        }
        #endregion

        #region 更新排序号
        /// <summary>
        /// 更新排序字段
        /// </summary>
        /// <param name="page"></param>
        /// <param name="grid1"></param>
        /// <param name="tbxSortId"></param>
        /// <returns></returns>
        public bool UpdateSort(Page page, Grid grid1, string tbxSortId, string sortIdName = "SortId")
        {
            // The cache and the log are touched only when CommonBll.UpdateSort reports success.
            if (CommonBll.UpdateSort(page, grid1, tbxSortId, DataAccess.DataModel.PositionTable.TableName, sortIdName, DataAccess.DataModel.PositionTable.Id))
            {
                if (CommonBll.IsUseCache())
                {
                    this.DelAllCache();
                    this.GetList(true);
                }
                UseLogBll.GetInstence().Save(page, "{0}更新了Position表排序！");
                return true;
            }
            else
            {
                // A false result leaves the cache and the log untouched.
                return false;
            }
        }



        /// <summary>
        /// 自动更新排序字段，可以根据多级父Id值进行排序，依赖于AutoSort函数 
        /// </summary>
        /// <param name="page"></param>
        /// <param name="strWhere">筛选条件</param>
        /// <param name="isExistsMoreLv">是否存在多级父Id字段，例如Other_Id与ParentId两级Id值同时存在</param>
        /// <returns></returns>
        public bool UpdateAutoSort(Page page, string strWhere = "", bool isExistsMoreLv = false, int pid = 0, string fieldName = "SortId", string fieldParentId = "ParentId")
        {
            // AutoSort gets the key column, the table name, an optional filter, the parent-level
            // settings and the field names; pid defaults to 0 and the sort field to SortId.
            if (CommonBll.AutoSort(DataAccess.DataModel.PositionTable.Id, DataAccess.DataModel.PositionTable.TableName, strWhere, isExistsMoreLv, pid, fieldName, fieldParentId))
            {
                if (CommonBll.IsUseCache())
                {
                    this.DelAllCache();
                    this.GetList(true);
                }
                UseLogBll.GetInstence().Save(page, "{0}对Position表进行了自动排序操作！");
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 更新单列的值
        /// <summary>
        /// 更新单列的值，把对象中的值更新成value中的值
        /// </summary>
        /// <param name="page"></param>
        /// <param name="dic"></param>
        /// <param name="content"></param>
        public void UpdateValue(Page page, Dictionary<string, object> dic, List<SqlqueryCondition> wheres = null, string content = "", Boolean isCache = true)
        {
            UpdateHelper updateHelper = new UpdateHelper();
            // The wheres list, null included, is passed to UpdateHelper as given.
            updateHelper.Update<DataAccess.DataModel.Position>(dic, wheres);

            // The full reload is skipped when isCache is false, which the id-based overload uses
            // after it has already patched the cache itself.
            if (CommonBll.IsUseCache() && isCache)
            {
                this.DelAllCache();
                this.GetList(true);
            }

            // An empty content string logs a generic message; other text is logged as given.
            if (string.IsNullOrEmpty(content))
            {
                UseLogBll.GetInstence().Save(page, (content != "" ? content : "{0}修改了Position表记录。"));
            }
            else
            {
                UseLogBll.GetInstence().Save(page, content);
            }
        }



        /// <summary>
        /// 根据表主键Id更新单列值
        /// </summary>
        /// <param name="page"></param>
        /// <param name="Id"></param>
        public void UpdateValue(Page page, int id, Dictionary<string, object> dic, string content = "", Boolean isCache = true)
        {
            content = content != "" ? content : "{0}修改了Position表主键Id值为" + id + "的记录。";
            List<SqlqueryCondition> wheres = null;
            // Ids of 0 or below leave wheres null, and that null is what reaches UpdateHelper.
            if (id > 0)
            {
                wheres = new List<SqlqueryCondition>{
                    new SqlqueryCondition(ConstraintType.And, PositionTable.Id, Comparison.Equals, id, false, false)
                    };
            }
            if (CommonBll.IsUseCache() && isCache)
            {
                // The cached model is fetched, edited in memory with the new values and put back,
                // so the cache shows the change before the database update runs.
                var model = this.GetModelForCache(id);
                this.SetModelValue(model, dic);
                // When no record was found, the whole cache is dropped so the next GetList(true)
                // reloads it from the database.
                if (model != null) this.SetModelForCache(model); else this.DelAllCache();
            }

            // isCache false keeps the condition-based overload from clearing the cache that was
            // just patched.
            this.UpdateValue(page, dic, wheres, content, false);
        }




        /// <summary>
        /// 根据表主键Id更新单列值
        /// </summary>
        /// <param name="page"></param>
        /// <param name="Id"></param>
        public void UpdateValue(Page page, int id, string columnName, object columnValue, string content = "", Boolean isCache = true)
        {
            content = content != "" ? content : "{0}修改了Position表主键Id值为" + id + "的记录，将" + columnName + "字段值修改为" + columnValue;

            Dictionary<string, object> temp = new Dictionary<string, object>();
            // The single column/value pair becomes the only dictionary entry for the dictionary
            // overload.
            temp.Add(columnName, columnValue);

            this.UpdateValue(page, id, temp, content, isCache);
        }




        /// <summary>
        /// 根据表主键Id更新单列值
        /// </summary>
        /// <param name="page"></param>
        /// <param name="Id"></param>
        public void UpdateValue(Page page, int id, string columnName1, object columnValue1, string columnName2, object columnValue2, string content = "", Boolean isCache = true)
        {
            content = content != "" ? content : "{0}修改了Position表主键Id值为" + id + "的记录，将" + columnName1 + "字段值修改为" + columnValue1 + "，" + columnName2 + "字段值修改为" + columnValue2;

            Dictionary<string, object> temp = new Dictionary<string, object>();
            temp.Add(columnName1, columnValue1);
            // Dictionary.Add throws if both column names are the same.
            temp.Add(columnName2, columnValue2);

            this.UpdateValue(page, id, temp, content, isCache);
        }
        #endregion
    }
}
