/*
 * Business logic for V_Position_Branch records: reads go through a list of Model objects stored
 * with CacheHelper when CommonBll.IsUseCache() is on, and fall back to data-layer queries
 * otherwise. Writes go to the database and then patch or rebuild that list. GetList owns the list
 * and its load-time entry, SetModelForCache and the DelCache overloads edit the list it returns,
 * and DelAllCache followed by GetList(true) forces a reload. Transform copies between the
 * data-layer and Model types, while grid binding, sorting, field lookups and updates reuse these
 * pieces and log through UseLogBll.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using FineUI;
using DotNet.Utilities;
using System.Linq;
using Solution.DataAccess.Model;
using System.Linq.Expressions;
using Solution.DataAccess.DbHelper;
using Solution.DataAccess.DbHelper.ConditionFun;
using SubSonic.Query;
using System.Diagnostics;
using System.Web;
namespace Solution.Logic.Managers 
{
	/// <summary>
    /// V_Position_Branch
    /// </summary>
    public class V_Position_BranchBll:LogicBase
    {          
        #region 构造函数
        /// <summary>
        /// Empty; the only state this class uses is the static instance field and the cache entries
        /// named by the constants below.
        /// </summary>
        public V_Position_BranchBll()
        {
        }
        #endregion

        #region 公共与重载函数
        #region 单模块处理
        #region 技术方法
        #region 多条件查询
        #endregion

        #region 多表查询
        #endregion

        #region 返回整表
        #endregion

        #region 一对一方法
        #endregion

        #region 一对多方法
        #endregion
        #endregion

        #region 公共常量
        /// <summary>
        /// 缓存主键
        /// </summary>
        private const string const_CacheKey = "Cache_V_Position_Branch";
        /// <summary>
        /// Cache key for the time the list was last loaded; GetList stores DateTime.Now here and
        /// passes this key to CommonBll.CheckCacheIsExpired to decide whether the cached list must
        /// be discarded.
        /// </summary>
        private const string const_CacheKey_Date = "Cache_V_Position_Branch_Date";
        #endregion

        #region  变量
        /// <summary>
        /// Shared instance handed out by GetInstence; it stays null until the first call.
        /// </summary>
        private static V_Position_BranchBll _V_Position_BranchBll = null;
        #endregion
        /// <summary>
        /// Creates the instance on the first call while the field is null and returns that same
        /// object on every later call; the constructor is public, so direct construction with new
        /// is still possible.
        /// </summary>
        public static V_Position_BranchBll GetInstence()
        {
            if (_V_Position_BranchBll == null)
            {
                _V_Position_BranchBll = new V_Position_BranchBll();
            }
            return _V_Position_BranchBll;
        }

        /// <summary>
        /// 删除所有缓存
        /// </summary>
        private void DelAllCache()
        {
            // Removes both the list entry and its load-time entry, so the next GetList(true) finds
            // no list and reloads from the database; CommonBll.RemoveCache then gets the list key
            // and the parameterless DelCache runs last.
            DotNet.Utilities.CacheHelper.RemoveOneCache(const_CacheKey);
            DotNet.Utilities.CacheHelper.RemoveOneCache(const_CacheKey_Date);
            CommonBll.RemoveCache(const_CacheKey);
            DelCache();
        }

        #region 获取列表
        /// <summary>
        /// 获取全部记录(优先从缓存中读取)
        /// </summary>
        /// <param name="isCache">是否使用缓存</param>
        /// <returns></returns>
        public IList<V_Position_Branch> GetList(bool isCache = true)
        {
            // The cache is used only when caching is switched on globally and the caller passes
            // true; otherwise control falls to the database query below. Any exception, including
            // a database failure, is logged and becomes a null result, so callers must treat null
            // as no data rather than an empty table.
            try
            {
                if (CommonBll.IsUseCache() && isCache)
                {
                    // An expired load-time entry triggers DelAllCache first, so the lookup just
                    // below misses and the list is rebuilt.
                    if (CommonBll.CheckCacheIsExpired(const_CacheKey_Date))
                    {
                        DelAllCache();
                    }
                    object obj = DotNet.Utilities.CacheHelper.GetCache(const_CacheKey);
                    if (obj == null)
                    {
                        // The recursive call with false skips this block and reads straight from
                        // the database; the fresh list is stored together with the current time.
                        // On a cold cache the first call loads all rows, and later calls return
                        // the stored list until the time entry is reported as expired.
                        IList<V_Position_Branch> list = GetList(false);
                        DotNet.Utilities.CacheHelper.SetCache(const_CacheKey, list);
                        DotNet.Utilities.CacheHelper.SetCache(const_CacheKey_Date, DateTime.Now);
                        return list;
                    }
                    // The stored list is returned as it is; SetModelForCache and the DelCache
                    // overloads add to and remove from the list obtained here instead of writing a
                    // new list back.
                    return (IList<V_Position_Branch>)obj;
                }

                // GetExpression supplies an optional filter; when it yields null every row is read
                // through All(), otherwise only matching rows are read through Find.
                Expression<Func<Solution.DataAccess.DataModel.V_Position_Branch, bool>> expression = this.GetExpression<Solution.DataAccess.DataModel.V_Position_Branch>();
                if (expression == null)
                {
                    IQueryable<Solution.DataAccess.DataModel.V_Position_Branch> all = Solution.DataAccess.DataModel.V_Position_Branch.All();
                    // Both branches convert the data-layer rows into Model objects with the list
                    // Transform, so cached and uncached callers receive the same type.
                    return all == null ? null : Transform(all.ToList());
                }
                IList<Solution.DataAccess.DataModel.V_Position_Branch> found = Solution.DataAccess.DataModel.V_Position_Branch.Find(expression);
                return found == null ? null : Transform(found);
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("从IIS缓存中获取V_Position_Branch表记录时出现异常", ex);
                return null;
            }
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 根据主键获取实体
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="isCache">是否使用缓存</param>
        /// <returns></returns>
        public V_Position_Branch GetModel(long id, bool isCache = true)
        {
            // With caching on, the cached list is searched by Id; SingleOrDefault throws when two
            // entries share an Id, and that exception is not caught here. A missing Id gives null
            // without a database query.
            if (CommonBll.IsUseCache() && isCache)
            {
                IList<V_Position_Branch> l = GetList(true);
                return l == null ? null : l.SingleOrDefault(x => x.Id == id);
            }
            // Without the cache, the database is asked for the row directly and the result is
            // converted.
            Solution.DataAccess.DataModel.V_Position_Branch model = Solution.DataAccess.DataModel.V_Position_Branch.SingleOrDefault(x => x.Id == id);
            return model == null ? null : Transform(model);
        }

        /// <summary>
        /// 从缓存中获取实体,缓存中不存在时从数据库读取
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns></returns>
        public V_Position_Branch GetModelForCache(long id)
        {
            try
            {
                // Looks in the cached list first through the expression overload; only when
                // nothing matches is the database queried for that Id, and the found row is
                // converted but not added to the cached list. Exceptions are logged and give null.
                V_Position_Branch model = GetModelForCache(x => x.Id == id);
                if (model == null)
                {
                    Solution.DataAccess.DataModel.V_Position_Branch dataModel = Solution.DataAccess.DataModel.V_Position_Branch.SingleOrDefault(x => x.Id == id);
                    if (dataModel == null)
                    {
                        return null;
                    }
                    model = Transform(dataModel);
                }
                return model;
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("从Redis缓存中获取V_Position_Branch表记录时出现异常", ex);
                return null;
            }
        }

        /// <summary>
        /// 根据指定栏位的值从缓存中获取实体,缓存中不存在时从数据库读取
        /// </summary>
        /// <param name="conditionColName">条件栏位名</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public V_Position_Branch GetModelForCache(string conditionColName, object value)
        {
            try
            {
                // Each recognised column name sets two matchers for the same value: a lambda run
                // over the cached list now, and an expression kept for the database fallback
                // below. Values are unboxed with plain casts, so the runtime type must match
                // exactly: a long 5 passed for Id throws InvalidCastException, which the catch
                // turns into a logged null. A null list also ends in the catch.
                IList<V_Position_Branch> l = GetList(true);
                V_Position_Branch model = null;
                Expression<Func<Solution.DataAccess.DataModel.V_Position_Branch, bool>> expression = null;
                switch (conditionColName)
                {
                    case "Code":
                        model = l.FirstOrDefault(x => x.Code == (string)value);
                        expression = x => x.Code == (string)value;
                        break;
                    case "Id":
                        // Id is searched with SingleOrDefault and every other column with
                        // FirstOrDefault, so a duplicated Id in the list throws, while duplicates
                        // in other columns return the first entry.
                        model = l.SingleOrDefault(x => x.Id == (int)value);
                        expression = x => x.Id == (int)value;
                        break;
                    case "Name":
                        model = l.FirstOrDefault(x => x.Name == (string)value);
                        expression = x => x.Name == (string)value;
                        break;
                    case "Branch_Id":
                        model = l.FirstOrDefault(x => x.Branch_Id == (int)value);
                        expression = x => x.Branch_Id == (int)value;
                        break;
                    case "Branch_Code":
                        model = l.FirstOrDefault(x => x.Branch_Code == (string)value);
                        expression = x => x.Branch_Code == (string)value;
                        break;
                    case "Branch_Name":
                        model = l.FirstOrDefault(x => x.Branch_Name == (string)value);
                        expression = x => x.Branch_Name == (string)value;
                        break;
                    case "PagePower":
                        model = l.FirstOrDefault(x => x.PagePower == (string)value);
                        expression = x => x.PagePower == (string)value;
                        break;
                    case "ControlPower":
                        model = l.FirstOrDefault(x => x.ControlPower == (string)value);
                        expression = x => x.ControlPower == (string)value;
                        break;
                    case "IsSetBranchPower":
                        model = l.FirstOrDefault(x => x.IsSetBranchPower == (byte)value);
                        expression = x => x.IsSetBranchPower == (byte)value;
                        break;
                    case "SetBranchCode":
                        model = l.FirstOrDefault(x => x.SetBranchCode == (string)value);
                        expression = x => x.SetBranchCode == (string)value;
                        break;
                    case "Manager_Id":
                        model = l.FirstOrDefault(x => x.Manager_Id == (int)value);
                        expression = x => x.Manager_Id == (int)value;
                        break;
                    case "Manager_CName":
                        model = l.FirstOrDefault(x => x.Manager_CName == (string)value);
                        expression = x => x.Manager_CName == (string)value;
                        break;
                    case "UpdateDate":
                        model = l.FirstOrDefault(x => x.UpdateDate == (DateTime)value);
                        expression = x => x.UpdateDate == (DateTime)value;
                        break;
                    default:
                        // An unrecognised column name returns null at once, with no database
                        // query.
                        return null;
                }

                if (model == null)
                {
                    // The database fallback uses SingleOrDefault for every column, so a value
                    // shared by several rows, such as a Branch_Id held by many records, throws
                    // there and the method returns null through the catch even though matching
                    // rows exist.
                    Solution.DataAccess.DataModel.V_Position_Branch dataModel = Solution.DataAccess.DataModel.V_Position_Branch.SingleOrDefault(expression);
                    if (dataModel == null)
                    {
                        return null;
                    }
                    model = Transform(dataModel);
                }
                return model;
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("从Redis缓存中获取V_Position_Branch表记录时出现异常", ex);
                return null;
            }
        }

        /// <summary>
        /// 根据条件从缓存中获取实体
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public V_Position_Branch GetModelForCache(Expression<Func<V_Position_Branch, bool>> expression)
        {
            // Searches only the list from GetList(true), with no separate database fallback; a
            // null expression returns the first entry, and a null list returns null.
            IList<V_Position_Branch> l = GetList(true);
            if (expression == null)
            {
                return l == null ? null : l.FirstOrDefault();
            }
            return l == null ? null : l.AsQueryable().FirstOrDefault(expression);
        }
        #endregion

        #region 更新缓存
        /// <summary>
        /// 更新缓存中的实体
        /// </summary>
        /// <param name="model">Model.V_Position_Branch</param>
        public void SetModelForCache(V_Position_Branch model)
        {
            // Replaces the cached entry for this Id: DelCache removes any entry with the same Id,
            // then the new object is appended. Removing first keeps Ids unique in the list, which
            // the SingleOrDefault lookups in GetModel and DelCache depend on; the replaced record
            // moves to the end of the list.
            IList<V_Position_Branch> l = GetList(true);
            DelCache(model.Id);
            l.Add(model);
        }

        /// <summary>
        /// 更新缓存中的实体
        /// </summary>
        /// <param name="model">DataModel.V_Position_Branch</param>
        public void SetModelForCache(Solution.DataAccess.DataModel.V_Position_Branch model)
        {
            // Converts to a Model object first, so the cache holds a new object rather than the
            // data-layer instance that was saved.
            SetModelForCache(Transform(model));
        }
        #endregion

        #region 删除缓存
        /// <summary>
        /// 删除缓存
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DelCache(long id)
        {
            // Returns true only when an entry with this Id was in the cached list and got removed;
            // a null list or an absent Id gives false. The database is not touched.
            IList<V_Position_Branch> l = GetList(true);
            if (l == null)
            {
                return false;
            }

            V_Position_Branch model = l.SingleOrDefault(x => x.Id == id);
            if (model == null)
            {
                return false;
            }
            return l.Remove(model);
        }

        /// <summary>
        /// 删除缓存
        /// </summary>
        /// <param name="ids"></param>
        public void DelCache(System.Collections.IEnumerable ids)
        {
            // Each element is cast to int as it is read, so the collection must hold ints; Delete
            // passes a List<int>. The result of each single-Id removal is ignored.
            foreach (int id in ids)
            {
                DelCache(id);
            }
        }

        /// <summary>
        /// 删除缓存
        /// </summary>
        /// <param name="expression"></param>
        public void DelCache(Expression<Func<V_Position_Branch, bool>> expression)
        {
            IList<V_Position_Branch> l = GetList(true);
            // An empty or missing list returns at once, before the null-expression case, so a null
            // expression on an empty list does not clear the cache entries.
            if (l == null || l.Count == 0)
            {
                return;
            }

            if (expression == null)
            {
                // A null expression stands for all entries and is handled by clearing every cache
                // entry rather than emptying the list.
                DelAllCache();
                return;
            }

            IQueryable<V_Position_Branch> q = l.AsQueryable().Where(expression);
            // The matches are copied with ToList before any removal, because removing items from
            // the list while the deferred query is still enumerating it would throw.
            foreach (V_Position_Branch v in q.ToList())
            {
                l.Remove(v);
            }
        }
        #endregion

        #region 类型转换
        /// <summary>
        /// 将DataModel.V_Position_Branch转换为Model.V_Position_Branch
        /// </summary>
        /// <param name="model">DataModel.V_Position_Branch</param>
        /// <returns>Model.V_Position_Branch</returns>
        public V_Position_Branch Transform(Solution.DataAccess.DataModel.V_Position_Branch model)
        {
            // Copies all thirteen columns into a new Model object; null input gives null. A column
            // added to either type must also be added to the reverse Transform, SetModelValue, the
            // private GetFieldValue and the column switch in GetModelForCache.
            if(model==null)
                {
                    return null;
                }
                return new V_Position_Branch()
                            {
                                Code = model.Code,
                                Id = model.Id,
                                Name = model.Name,
                                Branch_Id = model.Branch_Id,
                                Branch_Code = model.Branch_Code,
                                Branch_Name = model.Branch_Name,
                                PagePower = model.PagePower,
                                ControlPower = model.ControlPower,
                                IsSetBranchPower = model.IsSetBranchPower,
                                SetBranchCode = model.SetBranchCode,
                                Manager_Id = model.Manager_Id,
                                Manager_CName = model.Manager_CName,
                                UpdateDate = model.UpdateDate,
                            };
        }

        /// <summary>
        /// 将DataModel.V_Position_Branch转换为Model.V_Position_Branch
        /// </summary>
        /// <param name="sourceList">List Solution.DataAccess.DataModel.V_Position_Branch</param>
        /// <returns>List Model.V_Position_Branch</returns>
        public IList<V_Position_Branch> Transform(IList<Solution.DataAccess.DataModel.V_Position_Branch> sourceList)
        {
            // Converts item by item in source order; null items become null entries, and a null
            // sourceList throws from ToList.
            var list = new List<V_Position_Branch>();
                sourceList.ToList().ForEach(r => list.Add(this.Transform(r)));
            return list;
        }

        /// <summary>
        /// 将Model.V_Position_Branch转换为DataModel.V_Position_Branch
        /// </summary>
        /// <param name="model">Model.V_Position_Branch</param>
        /// <returns>DataModel.V_Position_Branch</returns>
        public Solution.DataAccess.DataModel.V_Position_Branch Transform(V_Position_Branch model)
        {
            // The reverse copy, from a Model object to a new data-layer object, with the same
            // thirteen columns; null gives null.
            if(model==null)
                {
                    return null;
                }
                return new Solution.DataAccess.DataModel.V_Position_Branch()
                            {
                                Code = model.Code,
                                Id = model.Id,
                                Name = model.Name,
                                Branch_Id = model.Branch_Id,
                                Branch_Code = model.Branch_Code,
                                Branch_Name = model.Branch_Name,
                                PagePower = model.PagePower,
                                ControlPower = model.ControlPower,
                                IsSetBranchPower = model.IsSetBranchPower,
                                SetBranchCode = model.SetBranchCode,
                                Manager_Id = model.Manager_Id,
                                Manager_CName = model.Manager_CName,
                                UpdateDate = model.UpdateDate,
                            };
        }

        /// <summary>
        /// 将Model.V_Position_Branch转换为DataModel.V_Position_Branch
        /// </summary>
        /// <param name="sourceList">List Model.V_Position_Branch</param>
        /// <returns>List DataModel.V_Position_Branch</returns>
        public IList<Solution.DataAccess.DataModel.V_Position_Branch> Transform(IList<V_Position_Branch> sourceList)
        {
            // Same item-by-item conversion as above, in the other direction.
            var list = new List<Solution.DataAccess.DataModel.V_Position_Branch>();
                sourceList.ToList().ForEach(r => list.Add(this.Transform(r)));
            return list;
        }
        #endregion

        #region 设置Model的属性值

        /// <summary>
        /// 根据字典设置属性值,字典的Key为Model属性名,Value为对应的值
        /// </summary>
        /// <param name="model">Solution.DataAccess.Model.V_Position_Branch</param>
        /// <param name="dic">Dictionary</param>
        public void SetModelValue(Solution.DataAccess.Model.V_Position_Branch model, Dictionary<string, object> dic)
        {
            // Applies each pair through the single-column overload in dictionary order; a null
            // model or dictionary leaves everything unchanged.
            if (model == null || dic == null)
            {
                return;
            }
            foreach (var pair in dic)
            {
                this.SetModelValue(model, pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="model">Solution.DataAccess.Model.V_Position_Branch</param>
        /// <param name="colName">列名</param>
        /// <param name="value">值</param>
        public void SetModelValue(Solution.DataAccess.Model.V_Position_Branch model, string colName, object value)
        {
            // Keys outside the switch are ignored. Most columns use a direct cast, so the runtime
            // type must match: a boxed long for Id or a string for UpdateDate throws
            // InvalidCastException to the caller, and a null value is accepted for string columns
            // but throws for the int and DateTime ones. IsSetBranchPower goes through
            // ConvertHelper.Ctinyint instead of a cast.
            if (model == null || string.IsNullOrEmpty(colName))
            {
                return;
            }
            switch (colName)
            {
                case "Code":
                    model.Code = (string)value;
                    break;
                case "Id":
                    model.Id = (int)value;
                    break;
                case "Name":
                    model.Name = (string)value;
                    break;
                case "Branch_Id":
                    model.Branch_Id = (int)value;
                    break;
                case "Branch_Code":
                    model.Branch_Code = (string)value;
                    break;
                case "Branch_Name":
                    model.Branch_Name = (string)value;
                    break;
                case "PagePower":
                    model.PagePower = (string)value;
                    break;
                case "ControlPower":
                    model.ControlPower = (string)value;
                    break;
                case "IsSetBranchPower":
                    model.IsSetBranchPower = ConvertHelper.Ctinyint(value);
                    break;
                case "SetBranchCode":
                    model.SetBranchCode = (string)value;
                    break;
                case "Manager_Id":
                    model.Manager_Id = (int)value;
                    break;
                case "Manager_CName":
                    model.Manager_CName = (string)value;
                    break;
                case "UpdateDate":
                    model.UpdateDate = (DateTime)value;
                    break;
            }
        }
        #endregion
        #endregion
        #region 获取记录数

        /// <summary>
        /// 获得数据表记录数
        /// </summary>
        /// <returns></returns>
        public int GetRecordCount()
        {
            // With caching on, the count is the length of the cached list, or 0 when the list is
            // null; otherwise SelectHelper counts the rows in the database.
            if (CommonBll.IsUseCache())
            {
                IList<V_Position_Branch> l = GetList(true);
                return l == null ? 0 : l.Count;
            }
            var selectHelper = new SelectHelper();
            return selectHelper.GetRecordCount<Solution.DataAccess.DataModel.V_Position_Branch>();
        }

        /// <summary>
        /// 获得数据表记录数
        /// </summary>
        /// <returns></returns>
        public int GetRecordCount(List<SqlqueryCondition> wheres)
        {
            // Always counts in the database with the given conditions, whether caching is on or
            // not.
            var selectHelper = new SelectHelper();
            return selectHelper.GetRecordCount<Solution.DataAccess.DataModel.V_Position_Branch>(wheres);
        }

        /// <summary>
        /// 获得数据表记录数
        /// </summary>
        /// <returns></returns>
        public int GetRecordCount(Expression<Func<Solution.DataAccess.DataModel.V_Position_Branch, bool>> expression)
        {
            // Builds a query over the data-layer type filtered by the expression and counts in the
            // database; the cache is not consulted.
            return new Select()
                .From<Solution.DataAccess.DataModel.V_Position_Branch>()
                .Where(expression)
                .GetRecordCount();
        }
        #endregion

        #region 根据条件查询记录
        /// <summary>
        /// 根据条件查询记录
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public IList<V_Position_Branch> Find(Expression<Func<V_Position_Branch, bool>> expression)
        {
            // Filters the cached list in memory. Both a null list and a filter with no matches
            // give null rather than an empty list, so callers must test for null; the returned
            // list is new, but its items are the cached objects themselves.
            IList<V_Position_Branch> l = GetList(true);
            if (l == null)
            {
                return null;
            }

            IQueryable<V_Position_Branch> q = l.AsQueryable().Where(expression);
            if (!q.Any())
                return null;
            return q.ToList();
        }
        #endregion

        #region 是否存在该记录

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns></returns>
        public bool Exist(int id)
        {
            // Ids of 0 or below count as absent without any lookup. With caching on, the check
            // runs against the cached list; otherwise the data layer's Exists queries the
            // database.
            if (id <= 0)
            {
                return false;
            }
            if (CommonBll.IsUseCache())
            {
                return Exist(x => x.Id == id);
            }
            return Solution.DataAccess.DataModel.V_Position_Branch.Exists(x => x.Id == id);
        }

        /// <summary>
        /// 根据查询条件查询该记录是否存在
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public bool Exist(Expression<Func<V_Position_Branch, bool>> expression)
        {
            // Evaluates the expression over the list from GetList(true); a null list gives false.
            IList<V_Position_Branch> l = GetList(true);
            if (l == null)
                return false;
            return l.AsQueryable().Any(expression);
        }
        #endregion

        #region 查询整表记录
        /// <summary>
        /// 查询整表记录
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(bool norepeat = false, int top = 0, List<string> columns = null, int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null, List<string> sorts = null)
        {
            // Hands every option unchanged to SelectHelper.SelectDataTable, so the query always
            // goes to the database and bypasses the cache. Errors are logged and give null.
            try
            {
                var selectHelper = new SelectHelper();
                return selectHelper.SelectDataTable<Solution.DataAccess.DataModel.V_Position_Branch>(norepeat, top, columns, pageIndex, pageSize, wheres, sorts);
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("获取" + "V_Position_Branch" + "表记录时出现异常", ex);
                return null;
            }
        }
        #endregion
		
		#region 页面绑定
		/// <summary>
        /// 页面绑定
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="pageIndex">当前页索引</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
		public void BindGrid(Grid grid, int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null, List<string> sorts = null)
        {
            // Times the whole binding so the elapsed seconds can be stored in the session at the
            // end.
            var sw = new Stopwatch();
            sw.Start();

            try
            {
                // RecordCount receives the total row count for the conditions, separate from the
                // single page loaded below. A count of 0 clears the rows and returns, which also
                // skips the timing code at the end and leaves the session value as it was.
                grid.RecordCount = GetRecordCount(wheres);
                if (grid.RecordCount == 0)
                {
                    grid.Rows.Clear();
                    return;
                }
                // Only the requested page, filtered and sorted with the same conditions, is loaded
                // and bound.
                grid.DataSource = GetDataTable(pageIndex: pageIndex, pageSize: pageSize, wheres: wheres, sorts: sorts);

                grid.DataBind();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown; the timing below still runs.
                CommonBll.WriteLog("获取用户操作日志表记录时出现异常", ex);
            }
            sw.Stop();

            // Elapsed milliseconds are turned into seconds as text, so 1234 ms becomes 1.234; this
            // requires a current HTTP context with session state.
            HttpContext.Current.Session["SpendingTime"] = (sw.ElapsedMilliseconds/1000d).ToString();
		}

        /// <summary>
        /// 页面绑定(树形控件绑定自调用,因为树形绑定的格式与表格绑定不同)
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="parentValue"></param>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public void BindGrid(Grid grid, int parentValue, List<SqlqueryCondition> wheres = null, List<string> sorts = null, string parentId = "ParentId")
        {
            var sw = new Stopwatch();
            sw.Start();

            try
            {
                // Loads every matching row without paging, then hands the whole table to
                // DataTableHelper.DataTableTidyUp with Id as the key column, parentId as the
                // parent column and parentValue as the starting value.
                DataTable dt = GetDataTable(wheres:wheres, sorts: sorts);
                grid.DataSource = DataTableHelper.DataTableTidyUp(dt, "Id", parentId, parentValue);

                grid.DataBind();
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("绑定表格时出现异常", ex);
            }
            sw.Stop();

            HttpContext.Current.Session["SpendingTime"] = (sw.ElapsedMilliseconds/1000d).ToString();
        }

        /// <summary>
        /// 页面绑定(树形控件绑定)
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="parentValue"></param>
        /// <param name="sorts"></param>
        /// <param name="parentId"></param>
        public void BindGrid(Grid grid, int parentValue, List<string> sorts = null, string parentId = "ParentId")
        {
            // Forwards to the tree overload above with no conditions, so every row in the table is
            // loaded.
            this.BindGrid(grid, parentValue, null, sorts, parentId);
		}
		#endregion
		
		#region 保存记录
		/// <summary>
        /// 保存记录
        /// </summary>
        public void Save(Page page, Solution.DataAccess.DataModel.V_Position_Branch model, bool isCache=true)
        {
            try
            {
                // Whether this is an add is decided from Id being 0 before model.Save() runs; the
                // log message reads model.Id after the save.
                bool isAdd = model.Id == 0;
                model.Save();
                // The cache entry with the same Id is replaced only after the database save has
                // returned; passing isCache false leaves the cache as it was.
                if (CommonBll.IsUseCache() && isCache)
                {
                    this.SetModelForCache(model);
                }
                UseLogBll.GetInstence().Save(page, "{0}" + (isAdd ? "添加" : "编辑") + "V_Position_Branch记录成功，ID为【" + model.Id + "】");
            }
            catch (Exception ex)
            {
                // Unlike the read methods, a failure here is logged and rethrown, so the caller
                // sees the exception.
                string msg = "执行V_Position_BranchBll.Save()函数出错！";
                CommonBll.WriteLog(msg, ex);
                throw;
            }
		}
		#endregion
		
		#region 删除记录
		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="id"></param>
		public void Delete(Page page, int id)
		{
			// The statement is built by formatting the table name, the Id column and id; for id 7
			// it reads delete from <table> where <Id column> = 7. The row is deleted first, and
			// the cached entry is removed afterwards only when caching is on.
			string sql = string.Format("delete from {0} where {1} = {2}", Solution.DataAccess.DataModel.V_Position_BranchTable.TableName, Solution.DataAccess.DataModel.V_Position_BranchTable.Id, id);
            var deleteHelper = new DeleteHelper();
			deleteHelper.Delete(sql);
			
            if (CommonBll.IsUseCache())
            {
                DelCache(id);
            }
            UseLogBll.GetInstence().Save(page, "{0}删除了V_Position_Branch表id为【" + id + "】的记录！");
		}
		
		/// <summary>
        /// 根据主键集合删除记录
        /// </summary>
        /// <param name="id"></param>
        public void Delete(Page page, int[] id)
        {
			// A null or empty array returns without running SQL or writing a log entry.
			if (id == null || id.Length == 0)
                return;
				
			// The ids are joined into an IN list: {3, 7} gives "3,7" and the condition in (3,7).
			string ids = string.Join(",",id);
            string sql = string.Format("delete from {0} where {1} in ({2})", Solution.DataAccess.DataModel.V_Position_BranchTable.TableName, Solution.DataAccess.DataModel.V_Position_BranchTable.Id, ids);
            var deleteHelper = new DeleteHelper();
			deleteHelper.Delete(sql);
			
            if (CommonBll.IsUseCache())
            {
                // id.ToList() resolves to the IEnumerable overload of DelCache, which removes each
                // Id from the cached list one at a time.
                DelCache(id.ToList());
            }
			UseLogBll.GetInstence().Save(page, "{0}删除了V_Position_Branch表id为【" + ids + "】的记录！");
        }
		
		/// <summary>
        /// 根据查询条件删除记录
        /// </summary>
        public void Delete(Page page, Expression<Func<Solution.DataAccess.DataModel.V_Position_Branch, bool>> expression)
        {
			// The expression is typed on the data-layer class, so it cannot filter the cached
			// Model list; after the delete the whole cache is therefore cleared and rebuilt from
			// the database with GetList(true).
			Solution.DataAccess.DataModel.V_Position_Branch.Delete(expression);
            if (CommonBll.IsUseCache())
            {
                DelAllCache();
                GetList(true);
            }
			UseLogBll.GetInstence().Save(page, "{0}删除了V_Position_Branch表记录！");
        }
		#endregion
		
		#region 更新排序字段
		/// <summary>
        /// 更新排序字段
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="tbxSortId"></param>
        /// <param name="sortIdName"></param>
		public bool UpdateSort(Page page, Grid grid1, string tbxSortId, string sortIdName = "SortId")
        {
			// CommonBll.UpdateSort does the database work for this table, with sortIdName and
			// "Code" passed through; only a true result rebuilds the cache and writes the usage
			// log, and false leaves both untouched.
			bool flag = CommonBll.UpdateSort(page, grid1, tbxSortId, "V_Position_Branch", sortIdName, "Code");
            if (flag)
            {
                if (CommonBll.IsUseCache())
                {
                    DelAllCache();
                    GetList(true);
                }
                UseLogBll.GetInstence().Save(page, "{0}更新了V_Position_Branch表排序！");
                return true;
            }
            return false;
		}
		#endregion

        #region 更新自动排序字段
        /// <summary>
        /// 更新自动排序字段
        /// </summary>
        /// <returns></returns>
        public bool UpdateAutoSort(Page page, string strWhere = "", bool isExistsMoreLv = false, int pid = 0, string fieldName = "SortId", string fieldParentId = "ParentId")
        {
            // Same pattern as UpdateSort: CommonBll.AutoSort runs with the filter, level and
            // parent settings, and only a true result rebuilds the cache and writes the usage log.
            bool flag = CommonBll.AutoSort("Code", "V_Position_Branch", strWhere, isExistsMoreLv, pid, fieldName, fieldParentId);
            if (flag)
            {
                if (CommonBll.IsUseCache())
                {
                    DelAllCache();
                    GetList(true);
                }
                UseLogBll.GetInstence().Save(page, "{0}对V_Position_Branch表进行了自动排序操作！");
                return true;
            }
            return false;
        }
        #endregion

        #region 返回指定栏位编号的栏位值
        /// <summary>
        /// 返回指定栏位编号的栏位值
        /// </summary>
        /// <returns></returns>
        public object GetFieldValue(int id, string colName, bool isCache = true)
        {
            // Forwards with no condition column, which the next overload replaces with the Id
            // column, so the lookup is by primary key.
            return GetFieldValue(colName, null, id, isCache);
        }

        /// <summary>
        /// 返回指定栏位编号的栏位值
        /// </summary>
        /// <returns></returns>
        public object GetFieldValue(string colName, string conditionColName, object value, bool isCache = true)
        {
            // An empty condition column defaults to the Id column.
            if (string.IsNullOrEmpty(conditionColName))
                conditionColName = Solution.DataAccess.DataModel.V_Position_BranchTable.Id;
            if (isCache)
            {
                if (CommonBll.IsUseCache())
                {
                    V_Position_Branch m;
                    if (string.IsNullOrEmpty(conditionColName))
                    {
                        m = GetModelForCache(ConvertHelper.Cint0(value));
                        return GetFieldValue(m, conditionColName);
                    }
                    // When the condition column is the Id column, the value is first converted
                    // with ConvertHelper.Cint0, because the Id case of GetModelForCache unboxes
                    // with (int) and fails on anything but a boxed int. Other columns pass the
                    // value as given, so its type must match that column exactly. For example,
                    // GetFieldValue(5, "Name") finds Id 5 in the cache and returns its Name, or
                    // null if it is absent.
                    m = GetModelForCache(conditionColName, conditionColName == Solution.DataAccess.DataModel.V_Position_BranchTable.Id ? ConvertHelper.Cint0(value) : value);
                    return GetFieldValue(m, colName);
                }
                // With caching off, the same call is repeated with isCache false, which sends it
                // to the database.
                return GetFieldValue(colName, conditionColName, value, false);
            }
            // Builds one equality condition on the condition column and reads colName from the
            // database through SelectHelper.
            var wheres = new List<SqlqueryCondition>();
            wheres.Add(new SqlqueryCondition(ConstraintType.And, conditionColName, Comparison.Equals, value));
            return GetFieldValue(colName, wheres);
        }

        /// <summary>
        /// 返回指定栏位编号的栏位值
        /// </summary>
        /// <returns></returns>
        public object GetFieldValue(string colName, Expression<Func<V_Position_Branch, bool>> expression)
        {
            // Searches the cached list with the expression and reads the column from the first
            // match; no match gives null.
            return GetFieldValue(GetModelForCache(expression), colName);
        }

        /// <summary>
        /// 返回指定栏位编号的栏位值
        /// </summary>
        /// <returns></returns>
        public object GetFieldValue(string colName, string wheres)
        {
            try
            {
                // Loads the whole table through GetDataTable with default arguments, then looks up
                // colName using the wheres filter text with DataTableHelper.DataTable_Find_Value;
                // errors are logged and give null.
                return DataTableHelper.DataTable_Find_Value(GetDataTable(), wheres, colName);
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("查询数据出现异常", ex);
                return null;
            }
        }
        /// <summary>
        /// 返回指定栏位编号的栏位值
        /// </summary>
        /// <returns></returns>
        public object GetFieldValue(string colName, List<SqlqueryCondition> wheres)
        {
            var selectHelper = new SelectHelper();
            // Reads the column through SelectHelper.GetColumnsValue with the given conditions,
            // straight from the database.
            return selectHelper.GetColumnsValue<Solution.DataAccess.DataModel.V_Position_Branch>(colName, wheres);
        }
        /// <summary>
        /// 返回指定栏位编号的栏位值
        /// </summary>
        /// <returns></returns>
        private object GetFieldValue(V_Position_Branch model, string colName)
        {
            // Maps a column name to the property value, with int, byte and DateTime values
            // returned boxed. A null model, an empty name or an unknown name all give null, so a
            // null result does not tell a missing record apart from an unknown column.
            if (model == null || string.IsNullOrEmpty(colName))
            {
                return null;
            }
            switch (colName)
            {
                case "Code":
                    return model.Code;
                case "Id":
                    return model.Id;
                case "Name":
                    return model.Name;
                case "Branch_Id":
                    return model.Branch_Id;
                case "Branch_Code":
                    return model.Branch_Code;
                case "Branch_Name":
                    return model.Branch_Name;
                case "PagePower":
                    return model.PagePower;
                case "ControlPower":
                    return model.ControlPower;
                case "IsSetBranchPower":
                    return model.IsSetBranchPower;
                case "SetBranchCode":
                    return model.SetBranchCode;
                case "Manager_Id":
                    return model.Manager_Id;
                case "Manager_CName":
                    return model.Manager_CName;
                case "UpdateDate":
                    return model.UpdateDate;
            }
            return null;
        }
        #endregion	

        #region 修改一个或多个栏位
        #region 一次修改一个栏位的值

        /// <summary>
        /// 根据条件更新数据
        /// </summary>
        public void UpdateValue(Page page, Dictionary<string, object> dic, List<SqlqueryCondition> wheres = null, string content = "", bool isCache = true)
        {
            // The database update runs first; afterwards, when isCache and caching are both on,
            // the whole cache is cleared and reloaded, so the cached list matches the database
            // even when the conditions hit many rows.
            var updateHelper = new UpdateHelper();
            updateHelper.Update<Solution.DataAccess.DataModel.V_Position_Branch>(dic, wheres);
            if (isCache && CommonBll.IsUseCache())
            {
                DelAllCache();
                GetList(true);
            }
            // A null or empty content logs the generic message; any other content is logged as it
            // is given.
            if (string.IsNullOrEmpty(content))
            {
                UseLogBll.GetInstence().Save(page, content != "" ? content : "{0}修改了V_Position_Branch表记录。");
            }
            else
            {
                UseLogBll.GetInstence().Save(page, content);
            }
        }

        /// <summary>
        /// 根据主键更新数据
        /// </summary>
        public void UpdateValue(Page page, int id, Dictionary<string, object> dic, string content = "", bool isCache = true)
        {
            // Content left as "" gets a message naming the id; a null content stays null and is
            // replaced by the generic message in the overload called below.
            content = content != "" ? content : "{0}修改了V_Position_Branch表主键Id值为" + id + "的记录。";
            List<SqlqueryCondition> wheres = null;
            // The Id condition is added only for positive ids; for 0 or below, wheres stays null
            // when it is passed on to the update.
            if (id > 0)
            {
                wheres = new List<SqlqueryCondition>();
                wheres.Add(new SqlqueryCondition(ConstraintType.And, Solution.DataAccess.DataModel.V_Position_BranchTable.Id, Comparison.Equals, id));
            }
            // With caching on, the cached entry is edited before the database update:
            // SetModelValue changes the object found for this Id and SetModelForCache puts it
            // back, or the whole cache is cleared when no entry is found. Keys that SetModelValue
            // does not know are skipped here but still sent to the database.
            if (isCache && CommonBll.IsUseCache())
            {
                V_Position_Branch v = this.GetModelForCache(id);
                this.SetModelValue(v, dic);
                if (v != null) this.SetModelForCache(v); else this.DelAllCache();
            }
            // isCache false stops the condition-based overload from clearing and reloading the
            // cache that was just edited.
            this.UpdateValue(page, dic, wheres, content, false);
        }

        /// <summary>
        /// 根据主键更新数据
        /// </summary>
        public void UpdateValue(Page page, int id, string columnName, object columnValue, string content = "", bool isCache = true)
        {
            // Wraps one column and its value in a dictionary and reuses the by-Id update, with a
            // default message naming the column and the new value.
            content = content != "" ? content : "{0}修改了V_Position_Branch表主键Id值为" + id + "的记录，将" + columnName + "字段值修改为" + columnValue;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(columnName, columnValue);
            UpdateValue(page, id, dic, content, isCache);
        }

        /// <summary>
        /// 根据主键更新数据
        /// </summary>
        public void UpdateValue(Page page, int id, string columnName1, object columnValue1, string columnName2, object columnValue2, string content = "", bool isCache = true)
        {
            content = content != ""?content: "{0}修改了V_Position_Branch表主键Id值为" + id + "的记录，将" + columnName1 + "字段值修改为" + columnValue1 + "，" + columnName2 + "字段值修改为"
                  + columnValue2;
            // Dictionary.Add throws ArgumentException when columnName1 and columnName2 are equal,
            // before any update runs.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(columnName1, columnValue1);
            dic.Add(columnName2, columnValue2);
            UpdateValue(page, id, dic, content, isCache);
        }

        /// <summary>
        /// 根据主键返回名称
        /// </summary>
        /// <returns></returns>
        public string GetName(Page page, int pkValue, bool isCache = true)
        {
            // Returns the Name for this Id, from the cache or, when isCache is false or caching is
            // off, from the database; a missing record gives an empty string, not null.
            if (isCache && CommonBll.IsUseCache())
            {
                V_Position_Branch model = GetModelForCache(pkValue);
                return model == null ? "" : model.Name;
            }
            Solution.DataAccess.DataModel.V_Position_Branch dataModel = Solution.DataAccess.DataModel.V_Position_Branch.SingleOrDefault(x => x.Id == pkValue);
            return dataModel == null ? "" : dataModel.Name;
        }
        #endregion
        #region 一次修改一列中一个或多个栏位的值的方式
        /// <summary>
        /// 根据外键删除数据
        /// </summary>
        public void DeleteByBranch_Id(Page page, int id)
        {
            // Deletes every row whose Branch_Id equals id, so id 4 removes all rows with Branch_Id
            // 4. The matching entries are then removed from the cached list with an expression
            // instead of reloading it.
            string sql = string.Format("delete from {0} where {1} = {2}", Solution.DataAccess.DataModel.V_Position_BranchTable.TableName, Solution.DataAccess.DataModel.V_Position_BranchTable.Branch_Id, id);
            var deleteHelper = new DeleteHelper();
            deleteHelper.Delete(sql);
            
            if (CommonBll.IsUseCache())
            {
                DelCache(x => x.Branch_Id == id);

            }
            UseLogBll.GetInstence().Save(page, "{0}删除了V_Position_Branch表Branch_Id值为【" + id + "】的记录！");

        }

        /// <summary>
        /// 根据外键集合删除数据
        /// </summary>
        public void DeleteByBranch_Id(Page page, int[] id)
        {
            if (id == null || id.Length == 0)
                return;

            // One database statement covers all values through an IN list, then each Branch_Id
            // value is removed from the cached list by its own DelCache call.
            string ids = string.Join(",", id);
            string sql = string.Format("delete from {0} where {1} in ({2})", Solution.DataAccess.DataModel.V_Position_BranchTable.TableName, Solution.DataAccess.DataModel.V_Position_BranchTable.Branch_Id, ids);
            var deleteHelper = new DeleteHelper();
            deleteHelper.Delete(sql);

            if (CommonBll.IsUseCache())
            {
                List<int> l = id.ToList();
                foreach (int i in l)
                {
                    DelCache(x => x.Branch_Id == i);
                }
            }
            UseLogBll.GetInstence().Save(page, "{0}删除了V_Position_Branch表Branch_Id值为【" + ids + "】的记录！");
        }

        /// <summary>
        /// 根据外键更新数据
        /// </summary>
        public void UpdateValue_For_Branch_Id(Page page, int Branch_Id, Dictionary<string, object> dic, string content = "", bool isCache = true)
        {
            // Updates all rows with this Branch_Id through the condition-based UpdateValue, which
            // reloads the whole cache when isCache is on.
            content = content != "" ? content : "{0}修改了V_Position_Branch表外键Branch_Id值为" + Branch_Id + "的所有记录。";
            List<SqlqueryCondition> wheres = new List<SqlqueryCondition>() { new SqlqueryCondition(ConstraintType.And, Solution.DataAccess.DataModel.V_Position_BranchTable.Branch_Id, Comparison.Equals, Branch_Id)};
            UpdateValue(page, dic, wheres, content, isCache);
        }

        /// <summary>
        /// 根据外键更新数据
        /// </summary>
        public void UpdateValue_For_Branch_Id(Page page, int Branch_Id, string columnName, object columnValue, string content = "", bool isCache = true)
        {
            // Single-column form, forwarding a one-entry dictionary.
            content = content != "" ? content : "{0}修改了V_Position_Branch表外键Branch_Id值为" + Branch_Id + "的所有记录，将" + columnName + "字段值修改为" + columnValue;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(columnName, columnValue);
            UpdateValue_For_Branch_Id(page, Branch_Id, dic, content, isCache);
        }

        /// <summary>
        /// 根据外键更新数据
        /// </summary>
        public void UpdateValue_For_Branch_Id(Page page, int Branch_Id, string columnName1, object columnValue1, string columnName2, object columnValue2, string content = "", bool isCache = true)
        {
            content = content != "" ? content : "{0}修改了V_Position_Branch表外键Branch_Id值为" + Branch_Id + "的所有记录，将" + columnName1 + "字段值修改为" + columnValue1 + "，" + columnName2 + "字段值修改为" + columnValue2;
            // As in the by-Id form, equal column names make Dictionary.Add throw before anything
            // is updated.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(columnName1, columnValue1);
            dic.Add(columnName2, columnValue2);
            UpdateValue_For_Branch_Id(page, Branch_Id, dic, content, isCache);
        }

        /// <summary>
        /// 根据外键返回名称
        /// </summary>
        /// <returns></returns>
        public string GetBranch_Name(Page page, int pkValue, bool isCache = true)
        {
            // pkValue is matched against the record's Id, not against Branch_Id, and that record's
            // Branch_Name is returned; a missing record gives an empty string.
            if (isCache && CommonBll.IsUseCache())
            {
                V_Position_Branch model = GetModelForCache(pkValue);
                return model == null ? "" : model.Branch_Name;
            }
            Solution.DataAccess.DataModel.V_Position_Branch dataModel = Solution.DataAccess.DataModel.V_Position_Branch.SingleOrDefault(x => x.Id == pkValue);
            return dataModel == null ? "" : dataModel.Branch_Name;
        }
        #endregion    
        #endregion     
        #endregion
		#region   扩展方法
		
		#region   私有方法
		#endregion
		
		#region   公有方法

        /// <summary>
        /// 修改页面元素值
        /// </summary>
        /// <returns></returns>
        public void UpdateIsSetBranchPower(Page page, int pkValue, int updateValue, bool isCache = true)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The key is the IsSetBranchPower column name from V_Position_BranchTable and the
            // value is a boxed int. When that key matches SetModelValue's IsSetBranchPower case,
            // the cache path converts the value with ConvertHelper.Ctinyint, so the int never
            // meets a direct byte cast; the database update receives the same dictionary.
            dic[Solution.DataAccess.DataModel.V_Position_BranchTable.IsSetBranchPower] = updateValue;
            UpdateValue(page, pkValue, dic, "{0}更新了V_Position_Branch表id为【" + pkValue + "】的记录，更新内容为将IsSetBranchPower字段值修改为" + updateValue, isCache);
        }
		#endregion
		
		#region   外部用到的方法
		#endregion
		#endregion
    }
}
