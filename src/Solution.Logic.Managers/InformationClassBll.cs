/*
 * Business layer for InformationClass records that puts a cached list in front of SubSonic
 * database access. GetList is the hub: when CommonBll allows caching, it returns the list held
 * under const_CacheKey. On a miss it loads the list from the database and stamps
 * const_CacheKey_Date. Most reads (GetModel, Find, Exist, GetModelForCache) then query that list
 * in memory. Writes go to the database through model.Save, DeleteHelper, UpdateHelper or
 * CommonBll, and then either patch the cached list in place (SetModelForCache, DelCache) or drop
 * it with DelAllCache and refill it with GetList. Transform copies fields between the DataModel
 * entity and the Model class in both directions, and data changes are written to UseLogBll.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Web.UI;
using Solution.DataAccess.DataModel;
using Solution.DataAccess.DbHelper;
using Solution.DataAccess.DbHelper.ConditionFun;
using DotNet.Utilities;
using System.Collections;
using SubSonic.Query;
using System.Linq;
using System.Web;
using Model = Solution.DataAccess.Model;
using DataModel = Solution.DataAccess.DataModel;
using FineUI;
using System.Diagnostics;

namespace Solution.Logic.Managers
{
    /// <summary>
    /// 信息分类表业务逻辑类InformationClassBLL。
    /// </summary>
    public partial class InformationClassBll : LogicBase
    {
        /// <summary>
        /// Single shared instance handed out by GetInstence; it stays null until the first call.
        /// </summary>
        private static InformationClassBll _InformationClassBll = null;

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static InformationClassBll GetInstence()
        {
            if (_InformationClassBll == null)
            {
                _InformationClassBll = new InformationClassBll();
            }
            return _InformationClassBll;
        }

        /// <summary>
        /// Cache key under which the whole Model.InformationClass list is stored.
        /// </summary>
        private const string const_CacheKey = "Cache_InformationClass";
        /// <summary>
        /// Companion key holding the DateTime the list was loaded; CommonBll.CheckCacheIsExpired
        /// inspects it to decide when the list must be dropped.
        /// </summary>
        private const string const_CacheKey_Date = "Cache_InformationClass_Date";

        /// <summary>
        /// 删除所有相关缓存
        /// </summary>
        private void DelAllCache()
        {
            // Removes both cache entries, asks CommonBll to clear its own entry for the list key,
            // and then calls the parameterless DelCache. After this, the next GetList call reloads
            // from the database.
            CacheHelper.RemoveOneCache(const_CacheKey);
            CacheHelper.RemoveOneCache(const_CacheKey_Date);
            CommonBll.RemoveCache(const_CacheKey);
            DelCache();
        }

        #region 缓存操作
        /// <summary>
        /// 从IIS缓存中获取InformationClass表记录
        /// </summary>
        /// <param name="isCache">是否缓存（true是，false否，默认是）</param>
        /// <returns>InformationClass列表</returns>
        public IList<Model.InformationClass> GetList(bool isCache = true)
        {
            // Any exception from cache or database access is logged and turned into a null result,
            // so callers must handle null rather than an exception.
            try
            {
                // Both the global switch and the isCache argument must be true to use the cache.
                // GetList(false) is also how the cache itself is filled, so that call always
                // reaches the database.
                if (CommonBll.IsUseCache() && isCache == true)
                {
                    #region 从缓存中获取信息实体列表，如果
                    //当前可修改项目缓存时间
                    if (CommonBll.CheckCacheIsExpired(const_CacheKey_Date))
                    {
                        // Clearing on expiry leaves the key empty, so the lookup below misses and
                        // forces a fresh load.
                        DelAllCache();
                    }
                    var modelList = CacheHelper.GetCache(const_CacheKey);
                    if (modelList == null)
                    {
                        // This recursive call with isCache false reads from the database. The
                        // result and the current time are then stored, so the expiry check above
                        // has a timestamp to compare.
                        modelList = GetList(false);
                        CacheHelper.SetCache(const_CacheKey, modelList);
                        CacheHelper.SetCache(const_CacheKey_Date, DateTime.Now);
                        return modelList as IList<Model.InformationClass>;
                    }
                    else
                    {
                        // The cached object is cast back with as, so anything of another type
                        // stored under the key comes back as null.
                        return modelList as IList<Model.InformationClass>;
                    }
                    #endregion
                }
                else
                {
                    IList<Model.InformationClass> modelList = null;
                    // GetExpression supplies an optional filter for the DataModel type; null means
                    // every row is loaded.
                    Expression<Func<Solution.DataAccess.DataModel.InformationClass, bool>> expression = GetExpression<Solution.DataAccess.DataModel.InformationClass>();
                    if (expression == null)
                    {
                        var query = DataModel.InformationClass.All();
                        // All() gives a query that is materialized with ToList before each row is
                        // copied into a Model object by Transform.
                        modelList = query == null ? null : Transform(query.ToList<Solution.DataAccess.DataModel.InformationClass>());
                    }
                    else
                    {
                        // Find applies the filter expression and returns the matching entities,
                        // which Transform then copies.
                        var query = DataModel.InformationClass.Find(expression);
                        modelList = query == null ? null : Transform(query);
                    }
                    return modelList;
                }
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("从IIS缓存中获取InformationClass表记录时出现异常", ex);
            }
            return null;
        }

        /// <summary>
        /// 从IIS缓存中获取InformationClass表记录
        /// </summary>
        /// <param name="id">主键ID</param>
        /// <param name="isCache">是否缓存（true是，false否，默认是）</param>
        /// <returns>InformationClass实体记录</returns>
        public Model.InformationClass GetModel(long id, bool isCache = true)
        {
            // Cached path: looks the id up in the list from GetList. SingleOrDefault throws if two
            // cached items share the same Id, and that exception is not caught here.
            if (CommonBll.IsUseCache() && isCache == true)
            {
                IList<Model.InformationClass> modelList = GetList();
                if (modelList == null) return null;
                return modelList.SingleOrDefault(x => x.Id == id);
            }
            else
            {
                // Uncached path queries the table directly by primary key and copies the entity,
                // or returns null when no row matches.
                DataAccess.DataModel.InformationClass model = DataModel.InformationClass.SingleOrDefault(x => x.Id == id);
                if (model == null) return null;
                return Transform(model);
            }
        }
        /// <summary>
        /// 缓存中获取InformationClass实体
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns></returns>
        public Model.InformationClass GetModelForCache(long id)
        {
            try
            {
                // Searches the cached list first through the expression overload. That overload
                // returns null when GetList does, so the database query below runs in that case
                // too.
                var model = GetModelForCache(x => x.Id == id);
                if (model == null)
                {
                    // A row read from the database as a fallback is returned but not added to the
                    // cached list.
                    var dataModel = DataModel.InformationClass.SingleOrDefault(x => x.Id == id);
                    if (dataModel == null)
                        return null;
                    model = Transform(dataModel);
                    return model;
                }
                else
                {
                    return model;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as null, the same as a missing record.
                CommonBll.WriteLog("从Redis缓存中获取InformationClass表记录时出现异常", ex);
            }
            return null;
        }

        /// <summary>
        /// 缓存中获取InformationClass实体
        /// </summary>
        /// <param name="conditionColName">列名</param>
        /// <param name="value">列值</param>
        /// <returns></returns>
        public Model.InformationClass GetModelForCache(string conditionColName, object value)
        {
            try
            {
                // Uses the cached list when caching is on. With caching off, GetList still returns
                // a fresh database list, so the in-memory search below runs either way.
                IList<Model.InformationClass> modelList = GetList();
                Model.InformationClass model = null;
                // Each case builds the same predicate twice: once to search the Model list, and
                // once as a DataModel expression for the database fallback after the switch.
                Expression<Func<DataAccess.DataModel.InformationClass, bool>> expression = null;
                #region 查找数据
                switch (conditionColName)
                {
                    case "Id":
                        // value must be a boxed int here: a boxed long 5, for example, makes
                        // (int)value throw InvalidCastException, which the catch below turns into
                        // null. GetFieldValue passes an Id value through ConvertHelper.Cint0
                        // before calling this overload. Only Id uses SingleOrDefault; the other
                        // columns take the first match.
                        model = modelList.SingleOrDefault(x => x.Id == (int)value);
                        expression = x => x.Id == (int)value;
                        break;
                    case "Name":
                        model = modelList.FirstOrDefault(x => x.Name == (string)value);
                        expression = x => x.Name == (string)value;
                        break;
                    case "Content":
                        model = modelList.FirstOrDefault(x => x.Content == (string)value);
                        expression = x => x.Content == (string)value;
                        break;
                    case "IsSys":
                        // The byte columns need a boxed byte; a boxed int such as 1 fails the
                        // (byte) cast and the lookup ends in the catch block.
                        model = modelList.FirstOrDefault(x => x.IsSys == (byte)value);
                        expression = x => x.IsSys == (byte)value;
                        break;
                    case "BigPicImg":
                        model = modelList.FirstOrDefault(x => x.BigPicImg == (string)value);
                        expression = x => x.BigPicImg == (string)value;
                        break;
                    case "SmallPicImg":
                        model = modelList.FirstOrDefault(x => x.SmallPicImg == (string)value);
                        expression = x => x.SmallPicImg == (string)value;
                        break;
                    case "IsShow":
                        model = modelList.FirstOrDefault(x => x.IsShow == (byte)value);
                        expression = x => x.IsShow == (byte)value;
                        break;
                    case "IsPage":
                        model = modelList.FirstOrDefault(x => x.IsPage == (byte)value);
                        expression = x => x.IsPage == (byte)value;
                        break;
                    case "RootId":
                        model = modelList.FirstOrDefault(x => x.RootId == (int)value);
                        expression = x => x.RootId == (int)value;
                        break;
                    case "ParentId":
                        model = modelList.FirstOrDefault(x => x.ParentId == (int)value);
                        expression = x => x.ParentId == (int)value;
                        break;
                    case "Depth":
                        model = modelList.FirstOrDefault(x => x.Depth == (int)value);
                        expression = x => x.Depth == (int)value;
                        break;
                    case "Sort":
                        model = modelList.FirstOrDefault(x => x.Sort == (int)value);
                        expression = x => x.Sort == (int)value;
                        break;
                    case "SeoTitle":
                        model = modelList.FirstOrDefault(x => x.SeoTitle == (string)value);
                        expression = x => x.SeoTitle == (string)value;
                        break;
                    case "SeoKey":
                        model = modelList.FirstOrDefault(x => x.SeoKey == (string)value);
                        expression = x => x.SeoKey == (string)value;
                        break;
                    case "SeoDesc":
                        model = modelList.FirstOrDefault(x => x.SeoDesc == (string)value);
                        expression = x => x.SeoDesc == (string)value;
                        break;
                    case "AddDate":
                        model = modelList.FirstOrDefault(x => x.AddDate == (DateTime)value);
                        expression = x => x.AddDate == (DateTime)value;
                        break;
                    case "Manager_Id":
                        model = modelList.FirstOrDefault(x => x.Manager_Id == (int)value);
                        expression = x => x.Manager_Id == (int)value;
                        break;
                    case "Manager_CName":
                        model = modelList.FirstOrDefault(x => x.Manager_CName == (string)value);
                        expression = x => x.Manager_CName == (string)value;
                        break;
                    case "UpdateDate":
                        model = modelList.FirstOrDefault(x => x.UpdateDate == (DateTime)value);
                        expression = x => x.UpdateDate == (DateTime)value;
                        break;
                    default:
                        // Any column name not listed, including one with different casing, returns
                        // null without touching the database.
                        return null;
                }
                #endregion
                // The database is queried only when nothing matched in memory, using the DataModel
                // expression built in the switch.
                if (model == null)
                {
                    #region 从数据库查找
                    DataAccess.DataModel.InformationClass dataModel = Solution.DataAccess.DataModel.InformationClass.SingleOrDefault(expression);
                    if (dataModel == null)
                        return null;
                    model = Transform(dataModel);
                    return model;
                    #endregion
                }
                else
                {
                    return model;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed cast in the switch, is logged and gives null.
                CommonBll.WriteLog("从Redis缓存中获取InformationClass表记录时出现异常", ex);
            }
            return null;
        }

        /// <summary>
        /// With a null expression, returns the first cached item; with an expression, the first
        /// item for which it holds. Returns null whenever GetList returns null.
        /// </summary>
        public Model.InformationClass GetModelForCache(Expression<Func<Model.InformationClass, bool>> expression)
        {
            var resultList = GetList();
            return expression == null ? resultList == null ? null : resultList.FirstOrDefault() : resultList == null ? null : resultList.AsQueryable().FirstOrDefault(expression);
        }

        /// <summary>
        /// 添加Redis缓存实体InformationClassInfo
        /// </summary>
        /// <param name="model">实体InformationClassInfo</param>
        public void SetModelForCache(Model.InformationClass model)
        {
            #region 逻辑处理
            // Removes any cached item with the same Id and then appends the model, so an edited
            // record moves to the end of the list. The list is changed in place and is not written
            // back with SetCache.
            var modelList = GetList();
            DelCache(model.Id);
            #endregion
            modelList.Add(model);
        }

        /// <summary>
        /// Overload for database entities: copies the entity into a Model with Transform before
        /// caching, so the cached object is separate from the entity passed in.
        /// </summary>
        public void SetModelForCache(Solution.DataAccess.DataModel.InformationClass model)
        {
            SetModelForCache(Transform(model));
        }

        /// <summary>
        /// 删除指定项缓存
        /// </summary>
        /// <param name="id">主键ID值</param>
        public bool DelCache(long id)
        {
            // Returns false when the list cannot be loaded or no item has this id. SingleOrDefault
            // throws if the list holds duplicate Ids.
            var modelList = GetList();
            if (modelList == null)
                return false;
            var model = modelList.SingleOrDefault(x => x.Id == id);
            if (model != null)
            {
                // List.Remove reports whether the item was found and taken out of the cached list.
                return modelList.Remove(model);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 删除指定项缓存
        /// </summary>
        /// <param name="ids">IDs</param>
        public void DelCache(IEnumerable ids)
        {
            // Each item is unboxed with (int), so the sequence must hold int values. Delete passes
            // id.ToList(), a List<int>; for example, {3, 7} removes Id 3 and then Id 7, each
            // through DelCache(long).
            foreach (var item in ids)
            {
                DelCache((int)item);
            }
        }

        /// <summary>
        /// 删除多个缓存项
        /// </summary>
        public void DelCache(Expression<Func<Model.InformationClass, bool>> expression)
        {
            var modelList = GetList();
            // An empty or missing list returns early, so even a null expression then leaves the
            // cache keys untouched.
            if (modelList == null || modelList.Count == 0) return;
            if (expression == null)
            {
                // A null expression stands for every item and is handled by dropping all cache
                // entries instead of removing items one by one.
                DelAllCache();
            }
            else
            {
                // The matches are copied with ToList before the loop, because removing items from
                // modelList while enumerating a live query over it would invalidate the
                // enumeration.
                var queryIList = modelList.AsQueryable().Where(expression);
                foreach (Model.InformationClass item in queryIList.ToList())
                {
                    modelList.Remove(item);
                }
            }
        }

        #endregion

        #region Transform
        /// <summary>
        /// 转换成Model
        /// </summary>
        /// <param name="model">原实体</param>
        /// <returns>新实体</returns>
        public Model.InformationClass Transform(DataAccess.DataModel.InformationClass model)
        {
            // A null entity maps to null, so list conversions keep null entries in place.
            if (model == null)
                return null;
            #region 转换
            // Copies each of the nineteen columns one to one. A new column has to be handled here,
            // in the reverse Transform, in SetModelValue, in the private GetFieldValue and in the
            // GetModelForCache switch, or it is silently dropped along that path.
            Solution.DataAccess.Model.InformationClass infoModel = new Solution.DataAccess.Model.InformationClass
            {
                Id = model.Id,
                Name = model.Name,
                Content = model.Content,
                IsSys = model.IsSys,
                BigPicImg = model.BigPicImg,
                SmallPicImg = model.SmallPicImg,
                IsShow = model.IsShow,
                IsPage = model.IsPage,
                RootId = model.RootId,
                ParentId = model.ParentId,
                Depth = model.Depth,
                Sort = model.Sort,
                SeoTitle = model.SeoTitle,
                SeoKey = model.SeoKey,
                SeoDesc = model.SeoDesc,
                AddDate = model.AddDate,
                Manager_Id = model.Manager_Id,
                Manager_CName = model.Manager_CName,
                UpdateDate = model.UpdateDate
            };
            #endregion
            return infoModel;
        }

        /// <summary>
        /// 转换成Model
        /// </summary>
        /// <param name="sourceList">原实体列表</param>
        /// <returns>新实体列表</returns>
        public IList<Model.InformationClass> Transform(IList<DataAccess.DataModel.InformationClass> sourceList)
        {
            // Builds a new list in the same order as the source, with one Transform call per
            // entry.
            var list = new List<Model.InformationClass>();
            sourceList.ToList().ForEach(r => list.Add(Transform(r)));
            return list;
        }

        /// <summary>
        /// 转换成Model
        /// </summary>
        /// <param name="model">原实体</param>
        /// <returns>新实体</returns>
        public DataAccess.DataModel.InformationClass Transform(Model.InformationClass model)
        {
            // Reverse direction: produces a new DataModel entity from a Model; null gives null.
            if (model == null)
                return null;
            #region 转换
            // The entity is a new object built in memory. This method does no database work, so
            // any Save is left to the caller.
            DataAccess.DataModel.InformationClass infoModel = new Solution.DataAccess.DataModel.InformationClass
            {
                Id = model.Id,
                Name = model.Name,
                Content = model.Content,
                IsSys = model.IsSys,
                BigPicImg = model.BigPicImg,
                SmallPicImg = model.SmallPicImg,
                IsShow = model.IsShow,
                IsPage = model.IsPage,
                RootId = model.RootId,
                ParentId = model.ParentId,
                Depth = model.Depth,
                Sort = model.Sort,
                SeoTitle = model.SeoTitle,
                SeoKey = model.SeoKey,
                SeoDesc = model.SeoDesc,
                AddDate = model.AddDate,
                Manager_Id = model.Manager_Id,
                Manager_CName = model.Manager_CName,
                UpdateDate = model.UpdateDate
            };
            #endregion
            return infoModel;
        }
        /// <summary>
        /// 转换成Model
        /// </summary>
        /// <param name="sourceList">原实体列表</param>
        /// <returns>新实体列表</returns>
        public IList<DataAccess.DataModel.InformationClass> Transform(IList<Model.InformationClass> sourceList)
        {
            // Converts element by element into a new list, keeping the order.
            var list = new List<DataAccess.DataModel.InformationClass>();
            sourceList.ToList().ForEach(r => list.Add(Transform(r)));
            return list;
        }
        #endregion

        /// <summary>
        /// 根据条件给InformationClass实体赋值
        /// </summary>
        /// <param name="model">InformationClass实体</param>
        /// <param name="dic">给实体赋值条件</param>
        public void SetModelValue(Model.InformationClass model, Dictionary<string, object> dic)
        {
            // Applies each dictionary entry through the single-column overload, where keys that
            // match no column are ignored.
            if (model == null || dic == null) return;
            foreach (KeyValuePair<string, object> item in dic)
            {
                SetModelValue(model, item.Key, item.Value);
            }
        }

        /// <summary>
        /// 根据条件给InformationClass实体赋值
        /// </summary>
        /// <param name="model">InformationClass实体</param>
        /// <param name="colName">列名</param>
        /// <param name="value">值</param>
        public void SetModelValue(Model.InformationClass model, string colName, object value)
        {
            // A null model or an empty column name does nothing, so a failed cache lookup in
            // UpdateValue can be passed straight in.
            if (model == null || string.IsNullOrEmpty(colName))
                return;
            #region 设置值
            switch (colName)
            {
                case "Id":
                    // The direct casts require the value's exact boxed type: "Sort" needs a boxed
                    // int and "AddDate" a boxed DateTime, otherwise InvalidCastException reaches
                    // the caller.
                    model.Id = (int)value;
                    break;
                case "Name":
                    model.Name = (string)value;
                    break;
                case "Content":
                    model.Content = (string)value;
                    break;
                case "IsSys":
                    // The tinyint columns go through ConvertHelper.Ctinyint instead of a cast, so
                    // UpdateIsSys, UpdateIsShow and UpdateIsPage can pass an int such as 1 and
                    // still set the byte property.
                    model.IsSys = ConvertHelper.Ctinyint(value);
                    break;
                case "BigPicImg":
                    model.BigPicImg = (string)value;
                    break;
                case "SmallPicImg":
                    model.SmallPicImg = (string)value;
                    break;
                case "IsShow":
                    model.IsShow = ConvertHelper.Ctinyint(value);
                    break;
                case "IsPage":
                    model.IsPage = ConvertHelper.Ctinyint(value);
                    break;
                case "RootId":
                    model.RootId = (int)value;
                    break;
                case "ParentId":
                    model.ParentId = (int)value;
                    break;
                case "Depth":
                    model.Depth = (int)value;
                    break;
                case "Sort":
                    model.Sort = (int)value;
                    break;
                case "SeoTitle":
                    model.SeoTitle = (string)value;
                    break;
                case "SeoKey":
                    model.SeoKey = (string)value;
                    break;
                case "SeoDesc":
                    model.SeoDesc = (string)value;
                    break;
                case "AddDate":
                    model.AddDate = (DateTime)value;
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
                // Unknown column names are skipped silently.
                default:
                    break;
            }
            #endregion
        }

        #region 读取数据
        #region 得到总记录数
        /// <summary>
        /// 得到总记录数
        /// </summary>
        /// <returns></returns>
        public int GetRecordCount()
        {
            // With caching on, the count is the size of the cached list, which was loaded through
            // GetList(false) and so reflects any filter from GetExpression. With caching off, the
            // database is counted with no conditions.
            if (CommonBll.IsUseCache())
            {
                IList<Model.InformationClass> modelList = GetList();
                return modelList == null ? 0 : modelList.Count;
            }
            else
            {
                SelectHelper helper = new SelectHelper();
                return helper.GetRecordCount<DataAccess.DataModel.InformationClass>(null, false);
            }
        }
        /// <summary>
        /// 得到ModelList总记录数
        /// </summary>
        /// <param name="wheres">查询条件,如Equal("Id",2)-Id等于2</param>
        /// <returns></returns>
        public int GetRecordCount(List<SqlqueryCondition> wheres)
        {
            // Always counts in the database, ignoring the cache; the wheres list is passed through
            // as given.
            SelectHelper helper = new SelectHelper();
            return helper.GetRecordCount<DataAccess.DataModel.InformationClass>(wheres, false);
        }
        /// <summary>
        /// 得到ModelList总记录数
        /// </summary>
        /// <param name="expression">谓词表达式</param>
        /// <returns></returns>
        public int GetRecordCount(Expression<Func<Solution.DataAccess.DataModel.InformationClass, bool>> expression)
        {
            // Builds a SubSonic select over the table, adds the predicate as its where clause and
            // asks for the row count.
            SqlQuery query = new Select();
            var result = query.From<Solution.DataAccess.DataModel.InformationClass>().Where<Solution.DataAccess.DataModel.InformationClass>(expression);
            return result.GetRecordCount();
        }
        #endregion

        #region 返回List信息实体列表
        /// <summary>
        /// 得到list<InformationClassInfo>信息实体列表
        /// </summary>
        /// <param name="expression">表达式</param>
        /// <returns></returns>
        public IList<Model.InformationClass> Find(Expression<Func<Model.InformationClass, bool>> expression)
        {
            // Filters the cached list in memory. An empty result is returned as null, not as an
            // empty list, so callers must check for null.
            var result = GetList();
            if (result == null) return null;
            var queryBody = result.AsQueryable().Where(expression);
            if (!queryBody.Any()) return null;
            return queryBody.ToList();
        }
        #endregion

        #region 判断某主键ID是否存在
        /// <summary>
        /// 判断某主键ID是否存在
        /// </summary>
        /// <param name="id">主键ID值</param>
        /// <returns></returns>
        public bool Exist(int id)
        {
            // Non-positive ids are treated as absent without any lookup.
            if (id <= 0)
                return false;
            if (CommonBll.IsUseCache())
            {
                // The cached check goes through the expression overload over the Model list; the
                // uncached branch asks the database directly.
                return Exist(x => x.Id == id);
            }
            else
            {
                return DataModel.InformationClass.Exists(x => x.Id == id);
            }
        }
        /// <summary>
        /// 判断某谓词表达式是否存在
        /// </summary>
        /// <param name="expression">谓词表达式</param>
        /// <returns></returns>
        public bool Exist(Expression<Func<Model.InformationClass, bool>> expression)
        {
            // A null list counts as not found.
            var queryBodyList = GetList();
            if (queryBodyList == null)
                return false;
            return queryBodyList.AsQueryable().Any(expression);
        }
        #endregion

        #region 返回DataTable
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="norepeat">是否去重</param>
        /// <param name="top">取前几条数据</param>
        /// <param name="columns">需要返回的列.默认返回全部列</param>
        /// <param name="pageIndex">起始页数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="wheres">过滤条件</param>
        /// <param name="sorts">排序条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(bool norepeat = false, int top = 0, List<string> columns = null, int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null, List<string> sorts = null)
        {
            try
            {
                // All paging, column, distinct and sort arguments are passed through to
                // SelectHelper unchanged. Errors are logged and give null.
                SelectHelper helper = new SelectHelper();
                return helper.SelectDataTable<DataAccess.DataModel.InformationClass>(norepeat, top, columns, pageIndex, pageSize, wheres, sorts);
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("获取InformationClass表记录时出现异常", ex);
            }
            return null;
        }
        #endregion

        #region 将列表绑定到GridView
        /// <summary>
        /// 将列表绑定到GridView(不是用缓存)
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="pageIndex">起始行</param>
        /// <param name="pageSize">每页行数</param>
        /// <param name="wheres">查询条件,如Equal("Id",2)-Id等于2</param>
        /// <param name="sorts">排序条件</param>
        public void BindGrid(FineUI.Grid grid, int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null, List<string> sorts = null)
        {
            // Times the whole binding, including failed attempts, and stores the elapsed seconds
            // in the session afterwards.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            try
            {
                // The count query runs first. A zero count clears the grid rows and skips the page
                // query entirely.
                grid.RecordCount = GetRecordCount(wheres);
                if (grid.RecordCount == 0)
                {
                    grid.Rows.Clear();
                    return;
                }
                // Fetches the requested page with the same conditions and sorting used for the
                // count, so RecordCount and the rows describe the same set.
                grid.DataSource = GetDataTable(false, 0, null, pageIndex, pageSize, wheres, sorts);
                grid.DataBind();
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("获取用户操作日志表记录时出现异常", ex);
            }
            stopwatch.Stop();
            // Milliseconds divided by 1000.00 give seconds as a decimal, e.g. 1534 ms becomes
            // 1.534. This line needs a current HttpContext with a session.
            HttpContext.Current.Session["SpendingTime"] = (stopwatch.ElapsedMilliseconds / 1000.00).ToString();
        }

        /// <summary>
        /// Tree-style binding: loads all rows matching wheres without paging, then passes the
        /// table, the "Id" column, the parent column name and the starting parentValue to
        /// DataTableHelper.DataTableTidyUp before binding the result.
        /// </summary>
        public void BindGrid(Grid grid, int parentValue, List<SqlqueryCondition> wheres = null, List<string> sorts = null, string parentId = "ParentId")
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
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
            stopwatch.Stop();
            HttpContext.Current.Session["SpendingTime"] = (stopwatch.ElapsedMilliseconds / 1000.00).ToString();
        }

        /// <summary>
        /// Shorthand for the tree binder with no filter conditions.
        /// </summary>
        public void BindGrid(Grid grid, int parentValue, List<string> sorts = null, string parentId = "ParentId")
        {
            BindGrid(grid, parentValue, null, sorts, parentId);
        }
        #endregion
        #endregion

        #region 操作数据
        /// <summary>
        /// 添加或编辑记录
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="model">InformationClass实体</param>
        public void Save(Page page, DataAccess.DataModel.InformationClass model, bool isCache = true)
        {
            try
            {
                // Whether this is an add is decided from the Id as passed in, before Save runs.
                // The log below then reports model.Id as it stands after saving.
                bool isAdd = model.Id == 0;
                model.Save();

                #region 更新缓存
                if (CommonBll.IsUseCache() && isCache == true)
                {
                    // The saved entity is copied into the cached list, replacing the old item with
                    // the same Id.
                    SetModelForCache(model);
                }
                #endregion

                #region 保存日志
                // The log text keeps a {0} placeholder that is not formatted here.
                UseLogBll.GetInstence().Save(page, "{0}" + (isAdd ? "添加" : "编辑") + "InformationClass记录成功，ID为【" + model.Id + "】");
                #endregion
            }
            catch (Exception ex)
            {
                string strMsg = "执行InformationClassBll.Save()函数出错！";
                CommonBll.WriteLog(strMsg, ex);
                // After logging, the exception is rethrown so the caller still sees the failure.
                throw;
            }
        }
        /// <summary>
        /// 根据ID删除相应记录
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="Id">记录ID</param>
        public void Delete(Page page, int id)
        {
            //删除指定记录
            string strDelete = string.Format("delete from {0} where {1} = {2}", DataModel.InformationClassTable.TableName, DataModel.InformationClassTable.Id, id);
            // The id is an int, so the formatted statement holds only digits after the equals
            // sign, e.g. id 5 ends it with "= 5". The table and column names come from
            // InformationClassTable.
            DeleteHelper helper = new DeleteHelper();
            helper.Delete(strDelete);

            #region 更新缓存
            if (CommonBll.IsUseCache())
            {
                // Only the single cached item is removed; the rest of the list stays loaded.
                DelCache(id);
            }
            #endregion

            #region 记录日志
            UseLogBll.GetInstence().Save(page, "{0}删除了InformationClass表id为【" + id + "】的记录！");
            #endregion
        }
        /// <summary>
        /// 删除多个用逗号分隔的ID的记录
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="Ids">记录ID</param>
        public void Delete(Page page, int[] id)
        {
            // A null or empty array returns before any SQL, cache or log work.
            if (id == null || id.Length == 0)
                return;
            //拼接ID为一个字符
            string ids = string.Join(",", id);
            //删除指定记录
            string strDelete = string.Format("delete from {0} where {1} in ({2})", DataModel.InformationClassTable.TableName, DataModel.InformationClassTable.Id, ids);
            // The statement uses the joined ids, e.g. {3, 7, 9} becomes "3,7,9" and the statement
            // ends with "in (3,7,9)".
            DeleteHelper helper = new DeleteHelper();
            helper.Delete(strDelete);

            #region 更新缓存
            if (CommonBll.IsUseCache())
            {
                // id.ToList() yields a List<int>, which goes to the IEnumerable overload of
                // DelCache and removes each id in turn.
                DelCache(id.ToList());
            }
            #endregion

            #region 记录日志
            UseLogBll.GetInstence().Save(page, "{0}删除了InformationClass表id为【" + ids + "】的记录！");
            #endregion
        }
        /// <summary>
        /// 根据条件删除InformationClass记录
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="expression">删除条件</param>
        public void Delete(Page page, Expression<Func<DataAccess.DataModel.InformationClass, bool>> expression)
        {
            // The expression targets the DataModel type and cannot be run against the cached Model
            // list, so the cache is dropped and refilled from the database instead.
            DataModel.InformationClass.Delete(expression);

            #region 更新缓存
            if (CommonBll.IsUseCache())
            {
                DelAllCache();
                // GetList reloads the list here right away rather than on the next read.
                GetList();
            }
            #endregion
            #region 记录日志
            UseLogBll.GetInstence().Save(page, "{0}删除了InformationClass表记录！");
            #endregion
        }
        #endregion

        #region 设置InformationClass实体相关属性
        /// <summary>
        /// 更新表记录中的Sort字段
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="grid1">FineUI:Grid</param>
        /// <param name="tbxSortId">排序值文本框关键ID</param>
        /// <param name="SortIdName">排序列名(默认SortId)</param>
        /// <returns>true是，false否</returns>
        public bool UpdateSort(Page page, Grid grid1, string tbxSortId, string sortIdName = "SortId")
        {
            // CommonBll.UpdateSort receives the table name "InformationClass" and key column "Id"
            // along with the grid and textbox id. When it returns false, nothing else happens: no
            // cache change and no log.
            if (CommonBll.UpdateSort(page, grid1, tbxSortId, "InformationClass", sortIdName, "Id"))
            {
                #region 更新缓存
                if (CommonBll.IsUseCache())
                {
                    DelAllCache();
                    // Only the database holds the new sort values, so the whole cache is rebuilt.
                    GetList();
                }
                #endregion

                #region 记录日志
                UseLogBll.GetInstence().Save(page, "{0}更新了InformationClass表排序！");
                #endregion

                return true;
            }
            return false;
        }

        /// <summary>
        /// 自动生成排序
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="strWhere">SQL过滤条件，为空表示更新所有条件记录的排序</param>
        /// <param name="isExistsMoreLv">是否有分级，默认有分级</param>
        /// <param name="fieldName">排序字段名称，默认为SortId</param>
        /// <returns>true成功，false失败</returns>
        public bool UpdateAutoSort(Page page, string strWhere = "", bool isExistsMoreLv = false, int pid = 0, string fieldName = "SortId", string fieldParentId = "ParentId")
        {
            // Delegates to CommonBll.AutoSort with key "Id" and table "InformationClass", passing
            // the filter, level flag, parent id and column names unchanged. Success triggers the
            // same cache rebuild and log as UpdateSort.
            if (CommonBll.AutoSort("Id", "InformationClass", strWhere, isExistsMoreLv, pid, fieldName, fieldParentId))
            {
                #region 更新缓存
                if (CommonBll.IsUseCache())
                {
                    DelAllCache();
                    GetList();
                }
                #endregion

                #region 记录日志
                UseLogBll.GetInstence().Save(page, "{0}对InformationClass表进行了自动排序操作！");
                #endregion

                return true;
            }
            return false;
        }
        #endregion

        #region 设置InformationClass某列、某行实体的值
        /// <summary>
        /// 从数据库中查找
        /// 根据主键ID获取InformationClass实体某列的值
        /// </summary>
        /// <param name="id">主键ID</param>
        /// <param name="colName">列名</param>
        /// <param name="isCache">是否缓存（true是，false否，默认是）</param>
        /// <returns>列值</returns>
        public object GetFieldValue(int id, string colName, bool isCache = true)
        {
            // Passes a null condition column, which the next overload replaces with the Id column,
            // together with the id boxed as an int.
            return GetFieldValue(colName, null, id, isCache);
        }

        /// <summary>
        /// 根据给定某列的值获取InformationClass实体某列的值
        /// </summary>
        /// <param name="id">主键ID</param>
        /// <param name="colName">列名</param>
        /// <param name="isCache">是否缓存（true是，false否，默认是）</param>
        /// <returns>列值</returns>
        public object GetFieldValue(string colName, string conditionColName, object value, bool isCache = true)
        {
            // An empty condition column defaults to the primary key column.
            if (string.IsNullOrEmpty(conditionColName))
                conditionColName = DataModel.InformationClassTable.Id;
            // When isCache is true but caching is off, the method calls itself with isCache false
            // and ends up in the database branch.
            if (isCache)
            {
                if (CommonBll.IsUseCache())
                {
                    Model.InformationClass model;
                    if (string.IsNullOrEmpty(conditionColName))
                    {
                        model = GetModelForCache(ConvertHelper.Cint0(value));
                        return GetFieldValue(model, conditionColName);
                    }
                    else
                    {
                        // For the Id column, the value is passed through ConvertHelper.Cint0
                        // before the lookup, whose Id case casts with (int). Other columns pass
                        // the value as given, so it must already have the column's exact type. The
                        // requested field is then read from the found model.
                        model = GetModelForCache(conditionColName, conditionColName == DataModel.InformationClassTable.Id ? ConvertHelper.Cint0(value) : value);
                        return GetFieldValue(model, colName);
                    }
                }
                else
                {
                    return GetFieldValue(colName, conditionColName, value, false);
                }
            }
            else
            {
                // Database path: a single equality condition on the chosen column, after which
                // SelectHelper reads colName from the matching data.
                List<SqlqueryCondition> wheres = new List<SqlqueryCondition>();
                wheres.Add(new SqlqueryCondition(ConstraintType.And, conditionColName, SubSonic.Query.Comparison.Equals, value));
                return GetFieldValue(colName, wheres);
            }
        }

        public object GetFieldValue(string colName, Expression<Func<Model.InformationClass, bool>> expression)
        {
            // Searches the cached list with the expression and reads the column from the first
            // match, or returns null when there is none.
            return GetFieldValue(GetModelForCache(expression), colName);
        }

        /// <summary>
        /// 根据条件获取某列值
        /// </summary>
        /// <param name="colName">列名</param>
        /// <param name="wheres">条件格式如info="name=+strName+"</param>
        /// <returns>返回String</returns>
        public object GetFieldValue(string colName, string wheres)
        {
            try
            {
                // Loads the full table without paging or conditions and lets DataTable_Find_Value
                // apply the wheres string in memory. Any error is logged and gives null.
                return DataTableHelper.DataTable_Find_Value(GetDataTable(false, 0, null, 0, 0), wheres, colName);
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("查询数据出现异常", ex);
            }
            return null;
        }

        /// <summary>
        /// 根据条件获取某列值
        /// </summary>
        /// <param name="colName">列名</param>
        /// <param name="wheres">查询条件,如Equal("Id",2)-Id等于2</param>
        /// <returns>返回String</returns>
        public object GetFieldValue(string colName, List<SqlqueryCondition> wheres)
        {
            SelectHelper helper = new SelectHelper();
            // Reads one column through SelectHelper with the given conditions, straight from the
            // database.
            return helper.GetColumnsValue<DataAccess.DataModel.InformationClass>(colName, wheres);
        }

        /// <summary>
        /// 从InformationClassInfo实体中取某个字段的值
        /// </summary>
        /// <param name="model">InformationClassInfo实体类</param>
        /// <param name="colName">待取得的字段名</param>
        /// <returns>返回结果值</returns>
        private object GetFieldValue(Model.InformationClass model, string colName)
        {
            // Maps a column name to the matching property, boxing value types. Unknown names, a
            // null model or an empty name give null.
            if (model == null || string.IsNullOrEmpty(colName))
                return null;
            switch (colName)
            {
                case "Id":
                    return model.Id;
                case "Name":
                    return model.Name;
                case "Content":
                    return model.Content;
                case "IsSys":
                    return model.IsSys;
                case "BigPicImg":
                    return model.BigPicImg;
                case "SmallPicImg":
                    return model.SmallPicImg;
                case "IsShow":
                    return model.IsShow;
                case "IsPage":
                    return model.IsPage;
                case "RootId":
                    return model.RootId;
                case "ParentId":
                    return model.ParentId;
                case "Depth":
                    return model.Depth;
                case "Sort":
                    return model.Sort;
                case "SeoTitle":
                    return model.SeoTitle;
                case "SeoKey":
                    return model.SeoKey;
                case "SeoDesc":
                    return model.SeoDesc;
                case "AddDate":
                    return model.AddDate;
                case "Manager_Id":
                    return model.Manager_Id;
                case "Manager_CName":
                    return model.Manager_CName;
                case "UpdateDate":
                    return model.UpdateDate;
                default:
                    break;
            }
            return null;
        }
        #endregion

        #region 根据列的值修改其他列的值
        /// <summary>
        /// 根据条件类修改记录中某个字段值
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="dic">更新条件，例如"Title"=“标题标题”</param>
        /// <param name="wheres">过滤条件，例如"Id=1"</param>
        /// <param name="content">日志内容</param>
        /// <param name="isCache">是否缓存（true是，false否，默认是）</param>
        public void UpdateValue(Page page, Dictionary<string, object> dic, List<SqlqueryCondition> wheres = null, string content = "", bool isCache = true)
        {
            // The update runs in the database first. The SqlqueryCondition list cannot be applied
            // to cached items, so the cache is then rebuilt whole.
            UpdateHelper helper = new UpdateHelper();
            helper.Update<DataAccess.DataModel.InformationClass>(dic, wheres);
            if (isCache && CommonBll.IsUseCache())
            {
                DelAllCache();
                GetList();
            }
            // The log text is content when given, otherwise a default message.
            if (string.IsNullOrEmpty(content))
            {
                UseLogBll.GetInstence().Save(page, content != "" ? content : "{0}修改了InformationClass表记录。");
            }
            else
            {
                UseLogBll.GetInstence().Save(page, content);
            }
        }
        /// <summary>
        /// 根据Id修改记录中某个字段值
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="id">Id值</param>
        /// <param name="dic">更新列，例如"Title"=“标题标题”</param>
        /// <param name="content">日志内容</param>
        /// <param name="isCache">是否缓存（true是，false否，默认是）</param>
        public void UpdateValue(Page page, int id, Dictionary<string, object> dic, string content = "", bool isCache = true)
        {
            // An empty content gets a default log message naming the id.
            content = content != "" ? content : "{0}修改了InformationClass表主键Id值为" + id + "的记录。";
            List<SqlqueryCondition> wheres = null;
            // Only a positive id produces a where condition; otherwise wheres stays null and is
            // passed on as is.
            if (id > 0)
            {
                wheres = new List<SqlqueryCondition>();
                wheres.Add(new SqlqueryCondition(ConstraintType.And, DataModel.InformationClassTable.Id, SubSonic.Query.Comparison.Equals, id));
            }
            // The cached item is patched before the database update: it is fetched by id, changed
            // with SetModelValue and put back. If no item is found, the whole cache is dropped.
            if (isCache && CommonBll.IsUseCache())
            {
                Model.InformationClass model = GetModelForCache(id);
                SetModelValue(model, dic);
                if (model != null) SetModelForCache(model); else DelAllCache();
            }
            // isCache is false here, so the general overload does not rebuild the cache that was
            // just patched.
            UpdateValue(page, dic, wheres, content, false);
        }
        /// <summary>
        /// 根据Id修改记录中某个字段值
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="id">Id值</param>
        /// <param name="columnName">更新列名</param>
        /// <param name="columnValue">更新列值</param>
        /// <param name="content">日志内容</param>
        /// <param name="isCache">是否缓存（true是，false否，默认是）</param>
        public void UpdateValue(Page page, int id, string columnName, object columnValue, string content = "", bool isCache = true)
        {
            // Builds a one-entry dictionary and reuses the dictionary overload; e.g. id 4 with
            // "Sort" and 10 logs that Id 4's Sort field is changed to 10.
            content = content != "" ? content : "{0}修改了InformationClass表主键Id值为" + id + "的记录，将" + columnName + "字段值修改为" + columnValue;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(columnName, columnValue);
            UpdateValue(page, id, dic, content, isCache);
        }

        /// <summary>
        /// 根据主键ID修改记录中两个字段值
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="id">Id值</param>
        /// <param name="columnName1">更新列名1</param>
        /// <param name="columnValue1">更新列值1</param>
        /// <param name="columnName2">更新列名2</param>
        /// <param name="columnValue2">更新列值2</param>
        /// <param name="content">日志内容</param>
        /// <param name="isCache">是否缓存（true是，false否，默认是）</param>
        public void UpdateValue(Page page, int id, string columnName1, object columnValue1, string columnName2, object columnValue2, string content = "", bool isCache = true)
        {
            // Two-column version. dic.Add throws ArgumentException if both column names are the
            // same.
            content = content != "" ? content : "{0}修改了InformationClass表主键Id值为" + id + "的记录，将" + columnName1 + "字段值修改为" + columnValue1 + "，" + columnName2 + "字段值修改为" + columnValue2;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(columnName1, columnValue1);
            dic.Add(columnName2, columnValue2);
            UpdateValue(page, id, dic, content, isCache);
        }
        #endregion

        #region 设置字段值
        /// <summary>
        /// 根据主键ID获得Name
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="pkValue">Pk值</param>
        /// <param name="isCache">是否缓存查找</param>
        /// <returns>Name</returns>
        public string GetName(Page page, int pkValue, bool isCache = true)
        {
            // Returns "" rather than null when no record has the key, on both the cached and the
            // database path.
            if (isCache && CommonBll.IsUseCache())
            {
                Model.InformationClass model = GetModelForCache(pkValue);
                return model == null ? "" : model.Name;
            }
            else
            {
                DataAccess.DataModel.InformationClass model = DataAccess.DataModel.InformationClass.SingleOrDefault(x => x.Id == pkValue);
                return model == null ? "" : model.Name;
            }
        }
        /// <summary>
        /// 更新InformationClass某字段的值[IsSys]
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="IsSys">IsSys</param>
        /// <returns></returns>
        public void UpdateIsSys(Page page, int pkValue, int updateValue, bool isCache = true)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The int is stored as is; SetModelValue converts it with Ctinyint for the cached
            // copy.
            dic[DataModel.InformationClassTable.IsSys] = updateValue;
            UpdateValue(page, pkValue, dic, "{0}更新了InformationClass表id为【" + pkValue + "】的记录，更新内容为将IsSys字段值修改为" + updateValue, isCache);
        }

        /// <summary>
        /// 更新InformationClass某字段的值[BigPicImg]
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="BigPicImg">BigPicImg</param>
        /// <returns></returns>
        public void DelBigPicImg(Page page, int pkValue, bool isCache = true)
        {
            try
            {
                string filePath = "";
                List<SqlqueryCondition> wheres = new List<SqlqueryCondition>();
                wheres.Add(new SqlqueryCondition(ConstraintType.And, DataModel.InformationClassTable.Id, SubSonic.Query.Comparison.Equals, pkValue));
                SelectHelper helper = new SelectHelper();
                // Appending "" turns a null column value into an empty path before it is handed to
                // the file deletion.
                filePath = helper.GetColumnsValue<DataAccess.DataModel.InformationClass>(DataModel.InformationClassTable.BigPicImg, wheres) + "";
                // The image file is handled before the column is cleared, so if this call throws,
                // the database is left unchanged and the catch block logs the error.
                UploadFileBll.GetInstence().Upload_OneDelPic(filePath);

                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic[DataModel.InformationClassTable.BigPicImg] = "";
                // isCache false avoids a full cache rebuild; the cached item is patched just below
                // instead.
                UpdateValue(page, dic, wheres, "{0}更新了Ad表id为【" + pkValue + "】的记录，将图片Img删除", false);
                if (isCache && CommonBll.IsUseCache())
                {
                    // The cached model is looked up by id, its BigPicImg is set to "" and it is
                    // put back into the list.
                    Model.InformationClass model = GetModelForCache(pkValue);
                    SetModelValue(model, DataModel.InformationClassTable.BigPicImg, "");
                    SetModelForCache(model);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with an empty message and not rethrown, so the caller gets no
                // sign of failure.
                CommonBll.WriteLog("", ex);
            }
        }

        /// <summary>
        /// 更新InformationClass某字段的值[SmallPicImg]
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="SmallPicImg">SmallPicImg</param>
        /// <returns></returns>
        public void DelSmallPicImg(Page page, int pkValue, bool isCache = true)
        {
            try
            {
                string filePath = "";
                List<SqlqueryCondition> wheres = new List<SqlqueryCondition>();
                wheres.Add(new SqlqueryCondition(ConstraintType.And, DataModel.InformationClassTable.Id, SubSonic.Query.Comparison.Equals, pkValue));
                SelectHelper helper = new SelectHelper();
                // Same steps as DelBigPicImg, applied to the SmallPicImg column.
                filePath = helper.GetColumnsValue<DataAccess.DataModel.InformationClass>(DataModel.InformationClassTable.SmallPicImg, wheres) + "";
                UploadFileBll.GetInstence().Upload_OneDelPic(filePath);

                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic[DataModel.InformationClassTable.SmallPicImg] = "";
                UpdateValue(page, dic, wheres, "{0}更新了Ad表id为【" + pkValue + "】的记录，将图片Img删除", false);
                if (isCache && CommonBll.IsUseCache())
                {
                    Model.InformationClass model = GetModelForCache(pkValue);
                    SetModelValue(model, DataModel.InformationClassTable.SmallPicImg, "");
                    SetModelForCache(model);
                }
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("", ex);
            }
        }

        /// <summary>
        /// 更新InformationClass某字段的值[IsShow]
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="IsShow">IsShow</param>
        /// <returns></returns>
        public void UpdateIsShow(Page page, int pkValue, int updateValue, bool isCache = true)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic[DataModel.InformationClassTable.IsShow] = updateValue;
            // Sets IsShow through the id-based UpdateValue, which patches the cache and then the
            // database.
            UpdateValue(page, pkValue, dic, "{0}更新了InformationClass表id为【" + pkValue + "】的记录，更新内容为将IsShow字段值修改为" + updateValue, isCache);
        }

        /// <summary>
        /// 更新InformationClass某字段的值[IsPage]
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="IsPage">IsPage</param>
        /// <returns></returns>
        public void UpdateIsPage(Page page, int pkValue, int updateValue, bool isCache = true)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic[DataModel.InformationClassTable.IsPage] = updateValue;
            // Sets IsPage the same way as UpdateIsShow.
            UpdateValue(page, pkValue, dic, "{0}更新了InformationClass表id为【" + pkValue + "】的记录，更新内容为将IsPage字段值修改为" + updateValue, isCache);
        }
        #endregion

        #region 通过SeoKey查找记录
        /// <summary>
        /// 根据key获取记录
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="key">关键词唯一</param>
        /// <param name="isCache">是否缓存查找</param>
        /// <returns></returns>
        public DataAccess.Model.InformationClass GetModel_BySeoKey(Page page, string key, bool isCache = true)
        {
            // A null or empty key returns null immediately.
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            if (isCache && CommonBll.IsUseCache())
            {
                // The cached path returns the first item with this SeoKey. The database path uses
                // SingleOrDefault, and Transform maps a missing row to null.
                return GetModelForCache(x => x.SeoKey == key);
            }
            else
            {
                return Transform(DataModel.InformationClass.SingleOrDefault(x => x.SeoKey == key));
            }
        }
        #endregion

    }
}
