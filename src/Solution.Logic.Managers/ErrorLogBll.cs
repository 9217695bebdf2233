/*
 * Manages error-log records: it keeps an in-memory list of logic-model ErrorLog objects in the
 * cache, and it falls back to the data-model table when caching is off or a lookup misses. GetList
 * is the hub of the cached path. GetModel, GetModelForCache, Find, Exist and the parameterless
 * GetRecordCount read the list it returns. Save and the id-based DelCache and UpdateValue edit
 * entries in that list, and the bulk writes clear both cache keys with DelAllCache and then call
 * GetList to reload. The Transform overloads copy all eleven fields between the data-model and
 * logic-model types, and most writes finish by recording a message through UseLogBll.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web.UI;
using FineUI;
using DotNet.Utilities;
using Solution.DataAccess.DataModel;
using Solution.DataAccess.DbHelper;
using Solution.DataAccess.Model;
using Solution.DataAccess.DbHelper.ConditionFun;
using ErrorLog = Solution.DataAccess.Model.ErrorLog;

namespace Solution.Logic.Managers
{
    /// <summary>
    /// ErrorLog表操作模型
    /// </summary>
    public class ErrorLogBll : LogicBase
    {
        /// <summary>
        /// Cache key for the list of logic models; it is also the key handed to
        /// CommonBll.RemoveCache.
        /// </summary>
        private const string const_CacheKey = "Cache_ErrorLog";
        /// <summary>
        /// Cache key for the DateTime at which the list was last loaded, which
        /// CommonBll.CheckCacheIsExpired inspects.
        /// </summary>
        private const string const_CacheKey_Date = "Cache_ErrorLog_Date";
        /// <summary>
        /// Single shared instance handed out by GetInstence, created on the first call.
        /// </summary>
        private static ErrorLogBll _ErrorLogBll = null;
        /// <summary>
        /// 返回当前类的实例
        /// </summary>
        /// <returns></returns>
        public static ErrorLogBll GetInstence()
        {
            // Creates the instance on the first call only, so every later caller shares the same
            // object and the cache helpers on it.
            if (_ErrorLogBll == null)
            {
                _ErrorLogBll = new ErrorLogBll();
            }
            return _ErrorLogBll;
        }

        /// <summary>
        /// Both keys are removed together, so the next GetList misses, reloads from the database
        /// and writes a fresh timestamp.
        /// </summary>
        private void DelAllCache()
        {
            CacheHelper.RemoveOneCache(const_CacheKey);
            CacheHelper.RemoveOneCache(const_CacheKey_Date);

            //清除公共缓存
            CommonBll.RemoveCache(const_CacheKey);

            //清除预加载的缓存
            DelCache();
        }

        /// <summary>
        /// 从缓存中获取数据，如果缓存中不存在则从数据库中重新获取并添加到缓存
        /// </summary>
        public IList<ErrorLog> GetList(bool isCache = true)
        {
            // Has two modes. With caching enabled and isCache true, it serves the cached list, and
            // on a miss it calls itself with isCache false to load the list from the database and
            // store it. Otherwise it queries the database directly. Any exception is logged and
            // null is returned, so every caller has to handle a null list.
            try
            {
                // Caching needs both the global switch and the caller's flag; GetList(false)
                // always skips this block, which keeps the recursion to one level.
                if (CommonBll.IsUseCache() && isCache)
                {
                    //预加载一级缓存，如果缓存过期，则清除缓存
                    if (CommonBll.CheckCacheIsExpired(const_CacheKey_Date))
                    {
                        // An expired timestamp clears everything first, so the lookup below misses
                        // and triggers a reload.
                        DelAllCache();
                    }

                    //从缓存中获取数据
                    object objCache = CacheHelper.GetCache(const_CacheKey);
                    if (objCache == null)
                    {
                        // The recursive call takes the database branch because isCache is false.
                        IList<ErrorLog> list1 = GetList(false);

                        //将数据添加到缓存
                        CacheHelper.SetCache(const_CacheKey, list1);
                        // The time is stored after the list, and CheckCacheIsExpired reads it on
                        // later calls.
                        CacheHelper.SetCache(const_CacheKey_Date, DateTime.Now);

                        return list1;
                    }
                    return (IList<ErrorLog>) objCache;
                }

                IList<ErrorLog> list = null;
                // When GetExpression gives no filter, the whole table is read; otherwise only the
                // matching rows are read.
                Expression<Func<DataAccess.DataModel.ErrorLog, bool>> expression =
                    GetExpression<DataAccess.DataModel.ErrorLog>();
                if (expression == null)
                {
                    var errorLogs = DataAccess.DataModel.ErrorLog.All();
                    // A null result from All() passes through as a null list instead of an
                    // exception.
                    list = errorLogs == null ? null : Transform(errorLogs.ToList());
                }
                else
                {
                    IList<DataAccess.DataModel.ErrorLog> errorLogs = DataAccess.DataModel.ErrorLog.Find(expression);
                    list = errorLogs == null ? null : Transform(errorLogs);
                }

                return list;
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed; execution falls through to return null.
                CommonBll.WriteLog("从IIS缓存中获取ErrorLog表记录时出现异常", ex);
            }
            return null;
        }

        /// <summary>
        /// 根据主键获取一条数据
        /// </summary>
        public ErrorLog GetModel(long id, bool isCache = true)
        {
            // The cached path searches GetList's result; the database path runs a single-row query
            // on the primary key.
            if (CommonBll.IsUseCache() && isCache)
            {
                IList<ErrorLog> list = GetList();
                if (list == null)
                {
                    return null;
                }
                // SingleOrDefault throws InvalidOperationException if the cached list holds two
                // entries with this id, and this method does not catch it.
                return list.SingleOrDefault(x => x.Id == id);
            }

            Expression<Func<DataAccess.DataModel.ErrorLog, bool>> expression = (x => x.Id == id);
            // Database path, used when caching is off or the caller passes isCache false.
            DataAccess.DataModel.ErrorLog model = DataAccess.DataModel.ErrorLog.SingleOrDefault(expression);
            if (model == null)
            {
                return null;
            }
            // The data-model row is converted so callers always get the logic-model type.
            return Transform(model);
        }

        /// <summary>
        /// 根据主键获取一条数据
        /// </summary>
        public ErrorLog GetModelForCache(long id)
        {
            //数据库查一层，缓存查一层
            try
            {
                // Tries the cached list first and falls back to one database query on a miss. A
                // record found in the database is returned but is not added to the cache.
                var model = GetModelForCache(x => x.Id == id);
                if (model == null)
                {
                    DataAccess.DataModel.ErrorLog dataModel = DataAccess.DataModel.ErrorLog.SingleOrDefault(x => x.Id == id);
                    if (dataModel == null)
                    {
                        return null;
                    }
                    model = Transform(dataModel);
                    return model;
                }
                return model;
            }
            catch (Exception ex)
            {
                // Exceptions from either lookup are logged, and null is returned.
                CommonBll.WriteLog("从Redis缓存中获取ErrorLog表记录时出现异常", ex);
            }
            return null;
        }

        /// <summary>
        /// 根据条件获取一条数据
        /// </summary>
        public ErrorLog GetModelForCache(string conditionColName, object value)
        {
            // Each column name maps to a pair of equivalent predicates: one for the cached list
            // and one for the database. The database predicate is used only when the cache has no
            // match. The boxed value must be the exact type each cast expects: int for Id,
            // DateTime for ErrTime, byte for Type, and string for the rest. For example, an Id
            // passed as 5L throws InvalidCastException, which is caught, logged and turned into
            // null. If GetList returns null, the list access throws and the result is also null.
            try
            {
                IList<ErrorLog> list = GetList();
                ErrorLog model = null;
                Expression<Func<DataAccess.DataModel.ErrorLog, bool>> expression = null;
                switch (conditionColName)
                {
                    case "Id":
                        // Id uses SingleOrDefault, so a duplicated id throws and ends up as null
                        // through the catch; the other columns use FirstOrDefault and return the
                        // first match.
                        model = list.SingleOrDefault(x => x.Id == (int) value);
                        expression = (x => x.Id == (int) value);
                        break;
                    case "ErrTime":
                        model = list.FirstOrDefault(x => x.ErrTime == (System.DateTime) value);
                        expression = (x => x.ErrTime == (System.DateTime) value);
                        break;
                    case "BrowserVersion":
                        model = list.FirstOrDefault(x => x.BrowserVersion == (string) value);
                        expression = (x => x.BrowserVersion == (string) value);
                        break;
                    case "BrowserType":
                        model = list.FirstOrDefault(x => x.BrowserType == (string) value);
                        expression = (x => x.BrowserType == (string) value);
                        break;
                    case "Ip":
                        model = list.FirstOrDefault(x => x.Ip == (string) value);
                        expression = (x => x.Ip == (string) value);
                        break;
                    case "PageUrl":
                        model = list.FirstOrDefault(x => x.PageUrl == (string) value);
                        expression = (x => x.PageUrl == (string) value);
                        break;
                    case "ErrMessage":
                        model = list.FirstOrDefault(x => x.ErrMessage == (string) value);
                        expression = (x => x.ErrMessage == (string) value);
                        break;
                    case "ErrSource":
                        model = list.FirstOrDefault(x => x.ErrSource == (string) value);
                        expression = (x => x.ErrSource == (string) value);
                        break;
                    case "StackTrace":
                        model = list.FirstOrDefault(x => x.StackTrace == (string) value);
                        expression = (x => x.StackTrace == (string) value);
                        break;
                    case "HelpLink":
                        model = list.FirstOrDefault(x => x.HelpLink == (string) value);
                        expression = (x => x.HelpLink == (string) value);
                        break;
                    case "Type":
                        model = list.FirstOrDefault(x => x.Type == (byte) value);
                        expression = (x => x.Type == (byte) value);
                        break;
                    // An unknown column name returns null without touching the cache or the
                    // database.
                    default:
                        return null;
                }
                // The database is queried only after the cache lookup misses, using the expression
                // chosen for the same column.
                if (model == null)
                {
                    DataAccess.DataModel.ErrorLog dataModel = DataAccess.DataModel.ErrorLog.SingleOrDefault(expression);
                    if (dataModel == null)
                    {
                        return null;
                    }
                    model = Transform(dataModel);
                    return model;
                }
                return model;
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("从Redis缓存中获取ErrorLog表记录时出现异常", ex);
            }
            return null;
        }

        /// <summary>
        /// 根据条件从缓存中查询一条数据，缓存中不存在则返回null
        /// </summary>
        public ErrorLog GetModelForCache(Expression<Func<ErrorLog, bool>> expression)
        {
            // With a null expression, it returns the first cached entry or null; it never queries
            // the database.
            IList<ErrorLog> list = GetList();
            if (expression == null)
            {
                return list == null ? null : list.FirstOrDefault();
            }
            return list == null ? null : list.AsQueryable().FirstOrDefault(expression);
        }

        /// <summary>
        /// 只添加数据到缓存，一般在添加方法之后使用
        /// </summary>
        public void SetModelForCache(ErrorLog model)
        {
            // Any entry with the same Id is removed before the add, so saving an edited record
            // replaces the old entry instead of duplicating it. The method expects GetList to
            // return a list, because Add is called on the result without a null check.
            IList<ErrorLog> list = GetList();
            DelCache(model.Id);
            list.Add(model);
        }

        /// <summary>
        /// 只添加数据到缓存，一般在添加方法之后使用
        /// </summary>
        public void SetModelForCache(DataAccess.DataModel.ErrorLog model)
        {
            // Converts the saved data-model row and defers to the logic-model overload.
            SetModelForCache(Transform(model));
        }

        /// <summary>
        /// 只删除缓存，一般在修改方法之后和删除方法之后使用
        /// </summary>
        public bool DelCache(long id)
        {
            // Removes one entry from the in-memory list only. It returns false when the list is
            // unavailable or has no entry with this id, and it returns the result of Remove
            // otherwise.
            IList<ErrorLog> list = GetList();
            if (list == null)
            {
                return false;
            }
            // SingleOrDefault throws if the id occurs twice in the cached list.
            ErrorLog model = list.SingleOrDefault(x => x.Id == id);
            if (model == null)
            {
                return false;
            }
            return list.Remove(model);
        }

        /// <summary>
        /// 只删除缓存，一般在修改方法之后和删除方法之后使用
        /// </summary>
        public void DelCache(System.Collections.IEnumerable ids)
        {
            // Each element is unboxed as int, which matches the List<int> that Delete passes in. A
            // boxed long element would throw InvalidCastException here.
            foreach (var id in ids)
            {
                DelCache((int)id);
            }
        }

        /// <summary>
        /// 只删除缓存，一般在修改方法之后和删除方法之后使用
        /// </summary>
        public void DelCache(Expression<Func<ErrorLog, bool>> expression)
        {
            // An empty or unavailable list returns at once, a null expression clears every cache,
            // and otherwise only the matching entries are removed.
            IList<ErrorLog> list = GetList();
            if (list == null || list.Count == 0)
            {
                return;
            }
            if (expression == null)
            {
                DelAllCache();
                return;
            }
            IQueryable<ErrorLog> models = list.AsQueryable().Where(expression);
            // Matches are collected with ToList before any Remove, so the query is not enumerated
            // over a list that is being changed.
            foreach (ErrorLog model in models.ToList())
            {
                list.Remove(model);
            }
        }

        /// <summary>
        /// 将一个查询的结果Transform到一个实例化的LogicModel.ErrorLog对象 
        /// </summary>
        public ErrorLog Transform(DataAccess.DataModel.ErrorLog model)
        {
            // A null input gives null rather than an empty object.
            if (model == null) return null;
            var temp = new ErrorLog()
                {
                    Id = model.Id,
                    ErrTime = model.ErrTime,
                    BrowserVersion = model.BrowserVersion,
                    BrowserType = model.BrowserType,
                    Ip = model.Ip,
                    PageUrl = model.PageUrl,
                    ErrMessage = model.ErrMessage,
                    ErrSource = model.ErrSource,
                    StackTrace = model.StackTrace,
                    HelpLink = model.HelpLink,
                    Type = model.Type
                };

            return temp;
        }

        /// <summary>
        /// 将一组查询的结果Transform到实例化的LogicModel.ErrorLog对象集 
        /// </summary>
        public IList<ErrorLog> Transform(IList<DataAccess.DataModel.ErrorLog> sourceList)
        {
            // Maps element by element, so null elements become null entries. A null sourceList
            // makes ToList throw ArgumentNullException.
            var list = new List<ErrorLog>();
            sourceList.ToList().ForEach(r => list.Add(Transform(r)));
            return list;
        }

        /// <summary>
        /// 将一个实例化的LogicModel.ErrorLog对象Transform到查询的结果 
        /// </summary>
        public DataAccess.DataModel.ErrorLog Transform(ErrorLog model)
        {
            // A null input gives null; the remaining lines are the same field-by-field copy in the
            // other direction.
            if (model == null) return null;
            var temp = new DataAccess.DataModel.ErrorLog()
                {
                    Id = model.Id,
                    ErrTime = model.ErrTime,
                    BrowserVersion = model.BrowserVersion,
                    BrowserType = model.BrowserType,
                    Ip = model.Ip,
                    PageUrl = model.PageUrl,
                    ErrMessage = model.ErrMessage,
                    ErrSource = model.ErrSource,
                    StackTrace = model.StackTrace,
                    HelpLink = model.HelpLink,
                    Type = model.Type
                };
            return temp;
        }

        /// <summary>
        /// 将一组实例化的LogicModel.ErrorLog对象Transform到查询的结果 
        /// </summary>
        public IList<DataAccess.DataModel.ErrorLog> Transform(IList<ErrorLog> sourceList)
        {
            // Same element-wise mapping into data-model rows.
            var list = new List<DataAccess.DataModel.ErrorLog>();
            sourceList.ToList().ForEach(r => list.Add(Transform(r)));
            return list;
        }

        /// <summary>
        /// 给LogicModel.ErrorLog赋值 
        /// </summary>
        public void SetModelValue(ErrorLog model, Dictionary<string, object> dic)
        {
            // Applies each key/value pair through the single-column overload, in dictionary order.
            if (model == null || dic == null) return;
            foreach (var item in dic)
            {
                SetModelValue(model, item.Key, item.Value);
            }
        }

        /// <summary>
        /// 给LogicModel.ErrorLog赋值 
        /// </summary>
        public void SetModelValue(ErrorLog model, string colName, object value)
        {
            // Unknown column names are ignored without error. Only Type goes through a converter;
            // every other value must already box the property's exact type, for example an Id
            // given as a long throws InvalidCastException.
            if (model == null || string.IsNullOrEmpty(colName)) return;
            switch (colName)
            {
                case "Id":
                    model.Id = (int) value;
                    break;
                case "ErrTime":
                    model.ErrTime = (System.DateTime) value;
                    break;
                case "BrowserVersion":
                    model.BrowserVersion = (string) value;
                    break;
                case "BrowserType":
                    model.BrowserType = (string) value;
                    break;
                case "Ip":
                    model.Ip = (string) value;
                    break;
                case "PageUrl":
                    model.PageUrl = (string) value;
                    break;
                case "ErrMessage":
                    model.ErrMessage = (string) value;
                    break;
                case "ErrSource":
                    model.ErrSource = (string) value;
                    break;
                case "StackTrace":
                    model.StackTrace = (string) value;
                    break;
                case "HelpLink":
                    model.HelpLink = (string) value;
                    break;
                case "Type":
                    model.Type = ConvertHelper.Ctinyint(value);
                    break;
            }
        }

        /// <summary>
        /// 获取表记录数
        /// </summary>
        public int GetRecordCount()
        {
            // With caching on, the count is the size of the cached list, and 0 if the list is
            // unavailable; otherwise it is a database count with no conditions.
            if (CommonBll.IsUseCache())
            {
                IList<ErrorLog> list = GetList();
                return list == null ? 0 : list.Count;
            }

            var helper = new SelectHelper();
            return helper.GetRecordCount<DataAccess.DataModel.ErrorLog>(null);
        }

        /// <summary>
        /// 根据条件获取表记录数
        /// </summary>
        public int GetRecordCount(List<SqlqueryCondition> wheres)
        {
            // Always counts in the database, whatever the cache setting.
            var helper = new SelectHelper();
            return helper.GetRecordCount<DataAccess.DataModel.ErrorLog>(wheres);
        }

        /// <summary>
        /// 获取表记录数
        /// </summary>
        public int GetRecordCount(Expression<Func<DataAccess.DataModel.ErrorLog, bool>> expression)
        {
            // Builds a SubSonic Select on the table with the given expression and counts the rows
            // in the database.
            return new SubSonic.Query.Select().From<DataAccess.DataModel.ErrorLog>().Where(expression).GetRecordCount();
        }

        /// <summary>
        /// 根据条件从缓存中查询数据，没有符合条件的数据则返回null
        /// </summary>
        public IList<ErrorLog> Find(Expression<Func<ErrorLog, bool>> expression)
        {
            // Searches only the cached list. It returns null both when the list is unavailable and
            // when nothing matches, so callers never receive an empty list.
            IList<ErrorLog> list = GetList();
            if (list == null)
            {
                return null;
            }
            IQueryable<ErrorLog> models = list.AsQueryable().Where(expression);
            if (!models.Any()) return null;
            return models.ToList();
        }

        /// <summary>
        /// 检查指定的ID是否已经存在
        /// </summary>
        public bool Exist(int id)
        {
            // Ids of zero or below count as absent without any lookup.
            if (id <= 0) return false;
            if (CommonBll.IsUseCache())
            {
                // Cached path: delegates to the expression overload, which searches GetList's
                // result.
                return Exist(x => x.Id == id);
            }
            return DataAccess.DataModel.ErrorLog.Exists(x => x.Id == id);
        }

        /// <summary>
        /// 检查指定的ID是否已经存在
        /// </summary>
        public bool Exist(Expression<Func<ErrorLog, bool>> expression)
        {
            // A missing list counts as not found.
            IList<ErrorLog> list = GetList();
            if (list == null) return false;
            return list.AsQueryable().Any(expression);
        }

        /// <summary>
        /// 获取包含分页、字段选择、查询条件的数据集
        /// </summary>
        public DataTable GetDataTable(bool norepeat = false, int top = 0, List<string> columns = null,
                                      int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null,
                                      List<string> sorts = null)
        {
            // Always reads from the database through SelectHelper, whatever the cache setting. The
            // paging, column, condition and sort arguments pass straight through. Errors are
            // logged and null is returned.
            try
            {
                var helper = new SelectHelper();
                return helper.SelectDataTable<DataAccess.DataModel.ErrorLog>(norepeat, top, columns, pageIndex,
                                                                             pageSize, wheres, sorts);
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("获取ErrorLog表记录时出现异常", ex);
            }
            return null;
        }

        /// <summary>
        /// 绑定表格
        /// </summary>
        public void BindGrid(Grid grid, int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null,
                             List<string> sorts = null)
        {
            // Counts the rows first; when the count is zero, it clears the grid rows and skips the
            // data query. That early return also skips the timing lines at the end, so
            // SpendingTime keeps its previous value.
            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            try
            {
                grid.RecordCount = GetRecordCount(wheres);
                if (grid.RecordCount == 0)
                {
                    grid.Rows.Clear();
                    return;
                }
                // The grid's total is set from the count above, and this call supplies only the
                // requested page of rows.
                grid.DataSource = GetDataTable(false, 0, null, pageIndex, pageSize, wheres, sorts);
                grid.DataBind();
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("获取用户操作日志表记录时出现异常", ex);
            }

            sw.Stop();
            // Stores the elapsed time as seconds in the current session; for example, 1234 ms
            // becomes "1.234". It needs an active HttpContext.
            System.Web.HttpContext.Current.Session["SpendingTime"] = (sw.ElapsedMilliseconds/1000.0).ToString();
        }

        /// <summary>
        /// 绑定表格
        /// </summary>
        public void BindGrid(Grid grid, int parentValue, List<SqlqueryCondition> wheres = null,
                             List<string> sorts = null, string parentId = "ParentId")
        {
            // Tree binding: loads every matching row without paging, then passes the table to
            // DataTableHelper.DataTableTidyUp with "Id", the parent column name and parentValue
            // before binding.
            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            try
            {
                    DataTable dt = GetDataTable(false, 0, null, 0, 0, wheres, sorts);
                    grid.DataSource = DataTableHelper.DataTableTidyUp(dt, "Id", parentId, parentValue);
                    grid.DataBind();
                
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("绑定表格时出现异常", ex);
            }

            sw.Stop();
            // Records the elapsed seconds the same way as the paged overload.
            System.Web.HttpContext.Current.Session["SpendingTime"] = (sw.ElapsedMilliseconds/1000.0).ToString();
        }

        /// <summary>
        /// 绑定表格
        /// </summary>
        public void BindGrid(Grid grid, int parentValue, List<string> sorts = null,
                             string parentId = "ParentId")
        {
            // Delegates with no conditions.
            BindGrid(grid, parentValue, null, sorts, parentId);
        }

        /// <summary>
        /// 保存或添加数据
        /// </summary>
        public void Save(Page page, DataAccess.DataModel.ErrorLog model, bool isCache = true)
        {
            // An Id of 0 marks a new record; this is captured before model.Save(), because the log
            // message afterwards uses model.Id. Unlike the read methods, exceptions here are
            // logged and then rethrown.
            try
            {
                bool isAdd = model.Id == 0;
                model.Save();
                if (CommonBll.IsUseCache() && isCache)
                {
                    // Patches the cached list with the saved row, replacing any entry with the
                    // same Id.
                    SetModelForCache(model);
                }
                UseLogBll.GetInstence().Save(page, "{0}" + (isAdd ? "添加" : "编辑") + "ErrorLog记录成功，ID为【" +
                                                   model.Id + "】");
            }
            catch (Exception ex)
            {
                string msg = "执行ErrorLogBll.Save()函数出错！";
                CommonBll.WriteLog(msg, ex);
                throw;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(Page page, int id)
        {
            // The SQL is built from the table name, the key column and the int id. For example, id
            // 7 gives "delete from <table> where <Id column> = 7". The cached entry is then
            // removed, and a usage-log entry is written.
            string strWhere = string.Format("delete from {0} where {1} = {2}", ErrorLogTable.TableName,
                                            ErrorLogTable.Id, id);
            var helper = new DeleteHelper();
            helper.Delete(strWhere);
            if (CommonBll.IsUseCache())
            {
                DelCache(id);
            }
            UseLogBll.GetInstence().Save(page, "{0}删除了ErrorLog表id为【" + id + "】的记录！");
        }

        /// <summary>
        /// 删除多条数据
        /// </summary>
        public void Delete(Page page, int[] id)
        {
            // A null or empty array returns without deleting or logging. For {3,7}, the IN list
            // below becomes "3,7".
            if (id == null || id.Length == 0) return;
            string strId = string.Join(",", id);
            string strWhere = string.Format("delete from {0} where {1} in ({2})", ErrorLogTable.TableName,
                                            ErrorLogTable.Id, strId);
            var helper = new DeleteHelper();
            helper.Delete(strWhere);
            if (CommonBll.IsUseCache())
            {
                // The List<int> goes to the IEnumerable overload, which removes each id from the
                // cached list.
                DelCache(id.ToList());
            }
            UseLogBll.GetInstence().Save(page, "{0}删除了ErrorLog表id为【" + strId + "】的记录！");
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        public void Delete(Page page, Expression<Func<DataAccess.DataModel.ErrorLog, bool>> expression)
        {
            // The expression is over the data-model type, so it cannot be run against the cached
            // logic models. Instead, the whole cache is cleared, and GetList reloads it.
            DataAccess.DataModel.ErrorLog.Delete(expression);
            if (CommonBll.IsUseCache())
            {
                DelAllCache();
                GetList();
            }
            UseLogBll.GetInstence().Save(page, "{0}删除了ErrorLog表记录！");
        }

        /// <summary>
        /// 更新排序
        /// </summary>
        public bool UpdateSort(Page page, Grid grid1, string tbxSortId, string sortIdName = "SortId")
        {
            // On success it clears the cache, reloads it and logs; on failure it returns false
            // with no cache change and no log.
            if (CommonBll.UpdateSort(page, grid1, tbxSortId, "ErrorLog", sortIdName, "Id"))
            {
                if (CommonBll.IsUseCache())
                {
                    DelAllCache();
                    GetList();
                }
                UseLogBll.GetInstence().Save(page, "{0}更新了ErrorLog表排序！");
                return true;
            }
            return false;
        }

        /// <summary>
        /// 自动排序
        /// </summary>
        public bool UpdateAutoSort(Page page, string strWhere = "", bool isExistsMoreLv = false, int pid = 0,
                                   string fieldName = "SortId", string fieldParentId = "ParentId")
        {
            // Same success path as UpdateSort, using CommonBll.AutoSort with the Id key and the
            // given parent and sort columns.
            if (CommonBll.AutoSort("Id", "ErrorLog", strWhere,
                                   isExistsMoreLv, pid, fieldName, fieldParentId))
            {
                if (CommonBll.IsUseCache())
                {
                    DelAllCache();
                    GetList();
                }
                UseLogBll.GetInstence().Save(page, "{0}对ErrorLog表进行了自动排序操作！");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passes a null condition column, which the overload below replaces with Id, so the lookup
        /// is by primary key.
        /// </summary>
        public object GetFieldValue(int id, string colName, bool isCache = true)
        {
            return GetFieldValue(colName, null, id, isCache);
        }

        #region 根据条件获取一个值

        /// <summary>
        /// 从数据库中获取一个值
        /// </summary>
        public object GetFieldValue(string colName, string conditionColName, object value, bool isCache = true)
        {
            // An empty condition column defaults to the Id column.
            if (string.IsNullOrEmpty(conditionColName)) conditionColName = ErrorLogTable.Id;
            if (isCache)
            {
                if (CommonBll.IsUseCache())
                {
                    ErrorLog model = null;
                    if (string.IsNullOrEmpty(conditionColName))
                    {
                        model = GetModelForCache(ConvertHelper.Cint0(value));
                        return GetFieldValue(model, conditionColName);
                    }
                    else
                    {
                        // Id values are normalised with ConvertHelper.Cint0, so they satisfy the
                        // int unboxing in GetModelForCache(string, object).
                        model = GetModelForCache(conditionColName, conditionColName == ErrorLogTable.Id ? ConvertHelper.Cint0(value) : value);
                        return GetFieldValue(model, colName);
                    }
                }
                else return GetFieldValue(colName, conditionColName, value, false);
            }
            else
            {
                // Database path: one equality condition on conditionColName, read through
                // SelectHelper.GetColumnsValue.
                var listConditions = new List<SqlqueryCondition>();
                listConditions.Add(new SqlqueryCondition(SubSonic.Query.ConstraintType.And, conditionColName,
                                                         SubSonic.Query.Comparison.Equals, value));
                return GetFieldValue(colName, listConditions);
            }
        }

        /// <summary>
        /// 根据条件获取一个值
        /// </summary>
        public object GetFieldValue(string colName, Expression<Func<ErrorLog, bool>> expression)
        {
            // Uses the cached list only; when nothing matches, the private overload returns null.
            return GetFieldValue(GetModelForCache(expression), colName);
        }

        /// <summary>
        /// 获取值
        /// </summary>
        public object GetFieldValue(string colName, string wheres)
        {
            try
            {
                // Loads the whole table through GetDataTable with default arguments, then
                // DataTable_Find_Value applies the wheres text and returns the colName value.
                // Errors are logged, and null is returned.
                return DataTableHelper.DataTable_Find_Value(GetDataTable(), wheres, colName);
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("查询数据出现异常", ex);
            }
            return null;
        }

        /// <summary>
        /// 获取值
        /// </summary>
        public object GetFieldValue(string colName, List<SqlqueryCondition> wheres)
        {
            var helper = new SelectHelper();
            return helper.GetColumnsValue<DataAccess.DataModel.ErrorLog>(colName, wheres);
        }

        /// <summary>
        /// Maps a column name to the matching property. It returns null for a null model, an empty
        /// name or an unknown name.
        /// </summary>
        private object GetFieldValue(ErrorLog model, string colName)
        {
            if (model == null || string.IsNullOrEmpty(colName)) return null;
            switch (colName)
            {
                case "Id":
                    return model.Id;
                case "ErrTime":
                    return model.ErrTime;
                case "BrowserVersion":
                    return model.BrowserVersion;
                case "BrowserType":
                    return model.BrowserType;
                case "Ip":
                    return model.Ip;
                case "PageUrl":
                    return model.PageUrl;
                case "ErrMessage":
                    return model.ErrMessage;
                case "ErrSource":
                    return model.ErrSource;
                case "StackTrace":
                    return model.StackTrace;
                case "HelpLink":
                    return model.HelpLink;
                case "Type":
                    return model.Type;
            }
            return null;
        }

        #endregion 根据条件获取一个值

        #region 更新数据

        /// <summary>
        /// 更新数据
        /// </summary>
        public void UpdateValue(Page page, Dictionary<string, object> dic, List<SqlqueryCondition> wheres = null,
                                string content = "", bool isCache = true)
        {
            // The database is updated first. When caching applies, the cache is then fully cleared
            // and reloaded, so cached entries reflect the new values.
            var helper = new UpdateHelper();
            helper.Update<DataAccess.DataModel.ErrorLog>(dic, wheres);

            //清除数据
            if (isCache && CommonBll.IsUseCache())
            {
                DelAllCache();
                GetList();
            }

            // An empty content falls back to the default message; otherwise the caller's text is
            // logged as given.
            if (string.IsNullOrEmpty(content))
            {
                UseLogBll.GetInstence().Save(page, content != "" ? content : "{0}修改了ErrorLog表记录。");
            }
            else
            {
                UseLogBll.GetInstence().Save(page, content);
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public void UpdateValue(Page page, int id, Dictionary<string, object> dic, string content = "",
                                bool isCache = true)
        {
            // An id of zero or below leaves wheres null, so no Id condition is added. The cached
            // entry is patched before the database update: the model is fetched, the dictionary is
            // applied and the result is re-added. If no model is found, the whole cache is cleared
            // instead.
            content = content != "" ? content : "{0}修改了ErrorLog表主键Id值为" + id + "的记录。";
            List<SqlqueryCondition> wheres = null;
            if (id > 0)
            {
                wheres = new List<SqlqueryCondition>();
                wheres.Add(new SqlqueryCondition(SubSonic.Query.ConstraintType.And, ErrorLogTable.Id,
                                                 SubSonic.Query.Comparison.Equals, id));
            }
            if (isCache && CommonBll.IsUseCache())
            {
                // GetModelForCache(long) can return a row loaded from the database, which
                // SetModelForCache then adds to the cached list.
                ErrorLog model = GetModelForCache(id);
                SetModelValue(model, dic);
                if (model != null) SetModelForCache(model); else DelAllCache();
            }
            // Passes isCache false so the database update does not clear and reload the cache that
            // was just patched.
            UpdateValue(page, dic, wheres, content, false);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public void UpdateValue(Page page, int id, string columnName, object columnValue, string content = "",
                                bool isCache = true)
        {
            // Default message, for example: id 5, column "Type" and value 1 produce text ending in
            // "将Type字段值修改为1".
            content = content != ""
                          ? content
                          : "{0}修改了ErrorLog表主键Id值为" + id + "的记录，将" + columnName + "字段值修改为" + columnValue;
            var dic = new Dictionary<string, object>();
            dic.Add(columnName, columnValue);
            UpdateValue(page, id, dic, content, isCache);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public void UpdateValue(Page page, int id, string columnName1, object columnValue1, string columnName2,
                                object columnValue2, string content = "", bool isCache = true)
        {
            content = content != ""
                          ? content
                          : "{0}修改了ErrorLog表主键Id值为" + id + "的记录，将" + columnName1 + "字段值修改为" + columnValue1 + "，" +
                            columnName2 + "字段值修改为" + columnValue2;
            // Dictionary.Add throws ArgumentException if both column names are the same.
            var dic = new Dictionary<string, object>();
            dic.Add(columnName1, columnValue1);
            dic.Add(columnName2, columnValue2);
            UpdateValue(page, id, dic, content, isCache);
        }

        #endregion 更新数据

        #region 自定义操作

        /// <summary>
        /// 更新审核（可作为示例）
        /// </summary>
        public void UpdateType(Page page, int pkValue, int updateValue, bool isCache = true)
        {
            // The value is a boxed int. The cached model still accepts it, because SetModelValue
            // converts Type with ConvertHelper.Ctinyint instead of unboxing it.
            var dic = new Dictionary<string, object>();
            dic[ErrorLogTable.Type] = updateValue;
            UpdateValue(page, pkValue, dic,
                        "{0}更新了ErrorLog表id为【" + pkValue + "】的记录，更新内容为将Type字段值修改为" +
                        updateValue, isCache);
        }

        #endregion 自定义操作
    }
}
