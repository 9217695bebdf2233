/*
 * Serves as the business layer for the UploadType table: it reads records either from the database
 * or from a cached list of records, and it changes records by writing to the database and then
 * bringing the cache back in line. GetList is the hub. When CommonBll.IsUseCache() is on, it keeps
 * the full converted list under const_CacheKey and its load time under const_CacheKey_Date, and
 * reloads both when CommonBll reports them expired. The single-record lookups, counts, Exist and
 * Find read from that list. Writes either patch the list in place (SetModelForCache, DelCache) or
 * call DelAllCache followed by GetList to rebuild it. Transform converts between the data-model
 * and model types, BindGrid feeds FineUI grids, and every write logs a message through UseLogBll.
 */
using System;
using SubSonic.Query;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using Solution.DataAccess;
using Solution.DataAccess.DataModel;
using DotNet.Utilities;
using Solution.DataAccess.DbHelper;
using Solution.DataAccess.DbHelper.ConditionFun;
using Solution.DataAccess.Model;
using FineUI;
using UploadType = Solution.DataAccess.Model.UploadType;
using UploadTypeInfo = Solution.DataAccess.DataModel.UploadType;

namespace Solution.Logic.Managers
{
    /// <summary>
    /// Reached through GetInstence, and relies on LogicBase for GetExpression and for the
    /// parameterless DelCache call.
    /// </summary>
    public class UploadTypeBll : LogicBase
    {
        #region ====构造、析构函数=========

        /// <summary>
        /// Holds the one shared instance, created the first time GetInstence is called.
        /// </summary>
        private static UploadTypeBll _UploadTypeBll = null;

        #endregion

        #region ===构造函数=========
        /// <summary>
        /// 获取操作实例化类
        /// </summary>
        /// <returns></returns>
        public static UploadTypeBll GetInstence()
        {
            // Later calls skip creation and return the same object, so any state on the instance
            // is shared by all callers.
            if (_UploadTypeBll == null)
            {
                _UploadTypeBll = new UploadTypeBll();
            }
            return _UploadTypeBll;
        }

        #endregion

        #region ===与缓存相关的操作=========

        /// <summary>
        /// Cache key for the converted record list that GetList builds.
        /// </summary>
        private const string const_CacheKey = "Cache_UploadType";
        /// <summary>
        /// Cache key for the time the list was stored; CommonBll.CheckCacheIsExpired reads it to
        /// decide whether the list must be reloaded.
        /// </summary>
        private const string const_CacheKey_Date = "Cache_UploadType_Date";

        /// <summary>
        /// 删除所有与此Model(及相关Cache)相关的Cache
        /// </summary>
        /// <returns></returns>
        private void DelAllCache()
        {
            // Removes both the list and its timestamp, so the next cached GetList finds nothing
            // and reloads from the database.
            CacheHelper.RemoveOneCache(const_CacheKey);
            CacheHelper.RemoveOneCache(const_CacheKey_Date);
            // Also clears the key through CommonBll and then runs the parameterless DelCache, so
            // every cache layer these helpers manage is emptied together.
            CommonBll.RemoveCache(const_CacheKey);
            DelCache();
        }

        #endregion

        #region ===获取Model集合的方法==========

        /// <summary>
        /// 从IIS缓存中得到UploadType表的Model实体集合，若无则由数据库取出并存到IIS
        /// 返回UploadType表的Model实体集合，它是一个List对象
        /// </summary>
        /// <returns>返回UploadType表的Model实体集合</returns>
        public IList<UploadType> GetList(bool isCache = true)
        {
            try
            {
                // The cache is used only when the global switch is on and the caller has not
                // passed isCache = false.
                if (CommonBll.IsUseCache() && isCache)
                {
                    // An expired timestamp drops everything first, so the lookup below misses and
                    // the list is rebuilt.
                    if (CommonBll.CheckCacheIsExpired(const_CacheKey_Date)) DelAllCache();
                    object obj = CacheHelper.GetCache(const_CacheKey);
                    if (obj == null)
                    {
                        // On a miss, the recursive call with isCache = false forces a database
                        // read; its result and the current time are then stored together.
                        IList<UploadType> list = GetList(false);
                        CacheHelper.SetCache(const_CacheKey, list);
                        CacheHelper.SetCache(const_CacheKey_Date, DateTime.Now);
                        return list;
                    }
                    // SetModelForCache and the DelCache overloads add entries to and remove
                    // entries from the list returned here, instead of rebuilding it.
                    return (IList<UploadType>)obj;
                }
                else
                {
                    IList<UploadType> list = null;
                    // GetExpression from the base class supplies an optional filter; when it is
                    // null, the whole table is read.
                    Expression<Func<UploadTypeInfo, bool>> expression = GetExpression<UploadTypeInfo>();
                    if (expression == null)
                    {
                        IQueryable<UploadTypeInfo> query = UploadTypeInfo.All();
                        // Rows are converted to model objects, so callers never receive data-model
                        // instances from this method.
                        list = query == null ? null : this.Transform(query.ToList());
                    }
                    else
                    {
                        IList<UploadTypeInfo> listTemp = UploadTypeInfo.Find(expression);
                        list = listTemp == null ? null : this.Transform(listTemp);
                    }
                    return list;
                }
            }
            catch (Exception e) { CommonBll.WriteLog("从IIS缓存中获取UploadType表记录时出现异常", e); }
            return null;
        }

        #endregion

        #region ===获取一个Model的方法============
        /// <summary>
        /// 从IIS缓存中得到操作UploadType表的Model实体类
        /// </summary>
        /// <param name="id">主键ID</param>
        /// <returns>UploadType表的Model实体类</returns>
        public UploadType GetModel(long id, bool isCache = true)
        {
            // On the cache path the whole list is loaded and searched in memory; SingleOrDefault
            // throws if two entries share the same Id.
            if (CommonBll.IsUseCache() && isCache)
            {
                IList<UploadType> list = this.GetList();
                if (list == null) return null;
                return list.SingleOrDefault(x => x.Id == id);
            }
            else
            {
                // Without the cache, a single row is read and converted; a missing row gives null.
                UploadTypeInfo modelDm = UploadTypeInfo.SingleOrDefault(x => x.Id == id);
                if (modelDm == null) return null;
                return this.Transform(modelDm);
            }
        }

        /// <summary>
        /// 得到缓存Model对象
        /// </summary>
        public UploadType GetModelForCache(long id)
        {
            try
            {
                // Searches the cached list first. On a miss the row is read from the database, but
                // that row is not added to the list.
                UploadType model = GetModelForCache(x => x.Id == id);
                if (model == null)
                {
                    UploadTypeInfo modelDm = UploadTypeInfo.SingleOrDefault(x => x.Id == id);
                    if (modelDm == null) return null;
                    model = this.Transform(modelDm);
                }
                return model;
            }
            catch (Exception ex) { CommonBll.WriteLog("从Redis缓存中获取UploadType表记录时出现异常", ex); }
            return null;
        }

        /// <summary>
        /// 通过条件查询实体(单条记录)
        /// </summary>
        /// <param name="conditionColName">条件字段名称</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public UploadType GetModelForCache(string conditionColName, object value)
        {
            try
            {
                // If GetList returns null, the first list access below throws; the catch logs it
                // and the method returns null.
                IList<UploadType> list = this.GetList();
                UploadType model = null;
                Expression<Func<UploadTypeInfo, bool>> expression = null;
                // Each case builds an in-memory search and the same condition as an expression for
                // the database fallback. The value must be boxed as the exact type cast here: for
                // example, an Id passed as a boxed long fails the (int) cast and ends in the
                // catch.
                switch (conditionColName)
                {
                    // Only the Id case requires a single match; every other column takes the first
                    // match in the list.
                    case UploadTypeTable.Id: model = list.SingleOrDefault(x => x.Id == (int)value); expression = (x => x.Id == (int)value); break;
                    case UploadTypeTable.TypeKey: model = list.FirstOrDefault(x => x.TypeKey == (string)value); expression = (x => x.TypeKey == (string)value); break;
                    case UploadTypeTable.Name: model = list.FirstOrDefault(x => x.Name == (string)value); expression = (x => x.Name == (string)value); break;
                    case UploadTypeTable.Ext: model = list.FirstOrDefault(x => x.Ext == (string)value); expression = (x => x.Ext == (string)value); break;
                    case UploadTypeTable.IsSys: model = list.FirstOrDefault(x => x.IsSys == (byte)value); expression = (x => x.IsSys == (byte)value); break;
                    case UploadTypeTable.Manager_Id: model = list.FirstOrDefault(x => x.Manager_Id == (int)value); expression = (x => x.Manager_Id == (int)value); break;
                    case UploadTypeTable.Manager_CName: model = list.FirstOrDefault(x => x.Manager_CName == (string)value); expression = (x => x.Manager_CName == (string)value); break;
                    case UploadTypeTable.UpdateDate: model = list.FirstOrDefault(x => x.UpdateDate == (DateTime)value); expression = (x => x.UpdateDate == (DateTime)value); break;
                    // An unknown column name returns null without querying the database.
                    default: return null;
                }

                if (model == null)
                {
                    // Falls back to the same condition against the table when the cached list had
                    // no match.
                    UploadTypeInfo modelDm = UploadTypeInfo.SingleOrDefault(expression);
                    if (modelDm == null) return null;
                    model = this.Transform(modelDm);
                }
                return model;
            }
            catch (Exception ex) { CommonBll.WriteLog("从Redis缓存中获取UploadType表记录时出现异常", ex); }
            return null;
        }

        /// <summary>
        /// 获取实体类对象
        /// </summary>
        public UploadType GetModelForCache(Expression<Func<UploadType, bool>> expression)
        {
            IList<UploadType> list = this.GetList();
            // A null expression returns the first cached entry. None of these paths falls back to
            // the database.
            if (expression == null) { return list == null ? null : list.FirstOrDefault(); }
            return list == null ? null : list.AsQueryable().FirstOrDefault(expression);
        }
        #endregion

        #region ===更新缓存的方法==========
        /// <summary>
        /// 更新缓存对象
        /// </summary>
        public void SetModelForCache(UploadType model)
        {
            IList<UploadType> list = this.GetList();
            // Removes any entry with the same Id before adding, so the list never holds two copies
            // of an Id. The SingleOrDefault lookups by Id depend on this. The updated entry ends
            // up at the end of the list.
            this.DelCache((long)model.Id);
            list.Add(model);    //将更新过的实体添加到缓存集合
        }

        /// <summary>
        /// 更新缓存对象
        /// </summary>
        public void SetModelForCache(UploadTypeInfo model)
        {
            // Converts the saved data-model object to the model type before it is cached.
            this.SetModelForCache(this.Transform(model));
        }
        #endregion

        #region ===清除缓存中的对象==========
        /// <summary>
        /// 清除缓存中的对象
        /// </summary>
        /// <param name="id">主键值</param>
        /// <returns>成功返回true</returns>
        public bool DelCache(long id)
        {
            // Returns false when there is no list or no entry with that Id; otherwise returns the
            // result of List.Remove.
            IList<UploadType> list = this.GetList();
            if (list == null) return false;
            UploadType model = list.SingleOrDefault(x => x.Id == id);
            if (model == null) return false;
            return list.Remove(model);
        }

        /// <summary>
        /// 清除缓存中的对象集合
        /// </summary>
        public void DelCache(System.Collections.IEnumerable ids)
        {
            foreach (object id in ids)
            {
                // Each element must be a boxed int: it is unboxed as int and then widened to long.
                // Delete(int[]) passes a List<int>, which fits this rule.
                this.DelCache((long)((int)id));
            }
        }

        /// <summary>
        /// 清除缓存中的对象集合
        /// </summary>
        public void DelCache(Expression<Func<UploadType, bool>> expression)
        {
            IList<UploadType> list = this.GetList();
            // An empty or missing list is left untouched, while a null expression clears the whole
            // cache.
            if (list == null || list.Count == 0) return;
            if (expression == null) { this.DelAllCache(); return; }

            IQueryable<UploadType> listFind = list.AsQueryable().Where(expression);
            // The matches are copied with ToList before removal. Removing items while enumerating
            // the live query over the same list would make the enumeration throw.
            foreach (UploadType model in listFind.ToList())
            {
                list.Remove(model);
            }
        }
        #endregion

        #region ===不同类型都转换的方法===========

        #region ==UploadType转换方法==
        /// <summary>
        /// DataModel.UploadType转换成Model.UploadType
        /// </summary>
        public UploadType Transform(UploadTypeInfo model)
        {
			// A null input passes through as null instead of producing an empty object.
			if (model == null) return null;
            return new UploadType()
            {
                Id = model.Id,
                TypeKey = model.TypeKey,
                Name = model.Name,
                Ext = model.Ext,
                IsSys = model.IsSys,
                Manager_Id = model.Manager_Id,
                Manager_CName = model.Manager_CName,
                UpdateDate = model.UpdateDate
            };
        }

        /// <summary>
        /// DataModel.UploadType集合转换成Model.UploadType集合
        /// </summary>
        public IList<UploadType> Transform(IList<UploadTypeInfo> sourceList)
        {
            List<UploadType> list = new List<UploadType>();
            // Each source element is converted one by one, so a null element becomes a null entry
            // in the result.
            sourceList.ToList().ForEach(r => list.Add(this.Transform(r)));
            return list;
		}

        /// <summary>
        /// Model.UploadType转换成DataModel.UploadType
        /// </summary>
        public UploadTypeInfo Transform(UploadType model)
        {
			// Same field-by-field copy in the other direction; a null input gives null.
			if (model == null) return null;
            return new UploadTypeInfo()
            {
                Id = model.Id,
                TypeKey = model.TypeKey,
                Name = model.Name,
                Ext = model.Ext,
                IsSys = model.IsSys,
                Manager_Id = model.Manager_Id,
                Manager_CName = model.Manager_CName,
                UpdateDate = model.UpdateDate
            };
        }

        /// <summary>
        /// Model.UploadType集合转换成DataModel.UploadType集合
        /// </summary>
        public IList<UploadTypeInfo> Transform(IList<UploadType> sourceList)
        {
            List<UploadTypeInfo> list = new List<UploadTypeInfo>();
            // Converts each model back to a data-model object in the source order.
            sourceList.ToList().ForEach(r => list.Add(this.Transform(r)));
            return list;
		}
        #endregion

        #endregion

        #region ===设置Model中的属性值===========
        /// <summary>
        /// 设置对象的属性值
        /// </summary>
        public void SetModelValue(UploadType model,Dictionary<string, object> dic)
        {
			// Does nothing if either argument is null. Pairs are applied in dictionary order
			// through the single-column overload.
			if (model == null || dic == null) return;
            foreach (KeyValuePair<string, object> keyValue in dic)
            {
                this.SetModelValue(model, keyValue.Key.ToString(), keyValue.Value);
            }
		}

        /// <summary>
        /// 设置对象的属性值
        /// </summary>
        public void SetModelValue(UploadType model,string colName,object value)
        {
            // Unrecognized column names are skipped silently. Every cast except IsSys needs the
            // exact boxed type. IsSys goes through ConvertHelper.Ctinyint, so UpdateIsSys can pass
            // an int.
            if (model == null || string.IsNullOrEmpty(colName)) return;
            switch (colName)
            {
                case UploadTypeTable.Id: model.Id = (int)value; break;
                case UploadTypeTable.TypeKey: model.TypeKey = (string)value; break;
                case UploadTypeTable.Name: model.Name = (string)value; break;
                case UploadTypeTable.Ext: model.Ext = (string)value; break;
                case UploadTypeTable.IsSys: model.IsSys = ConvertHelper.Ctinyint(value); break;
                case UploadTypeTable.Manager_Id: model.Manager_Id = (int)value; break;
                case UploadTypeTable.Manager_CName: model.Manager_CName = (string)value; break;
                case UploadTypeTable.UpdateDate: model.UpdateDate = (DateTime)value; break;
            }
		}
        #endregion

        #region ===获取记录数的方法==========

        /// <summary>
        /// 得到UploadType表的总记录数
        /// </summary>        
        /// <returns></returns>
        public int GetRecordCount()
        {
            // With the cache on, the count is the size of the cached list GetList returns;
            // otherwise the table is counted with no conditions.
            if (CommonBll.IsUseCache())
            {
                IList<UploadType> list = this.GetList();
                return list == null ? 0 : list.Count;
            }
            else
            {
                SelectHelper sqlQuery = new SelectHelper();
                return sqlQuery.GetRecordCount<UploadTypeInfo>(null);
            }
        }

        /// <summary>
        /// 得到UploadType表的总记录数
        /// </summary>
        /// <param name="wheres">查询条件</param>
        /// <returns></returns>
        public int GetRecordCount(List<SqlqueryCondition> wheres)
        {
            // Always queries the database, whatever the cache setting.
            SelectHelper sqlQuery = new SelectHelper();
            return sqlQuery.GetRecordCount<UploadTypeInfo>(wheres);
        }

        /// <summary>
        /// 得到实体记录数
        /// </summary>
        public int GetRecordCount(Expression<Func<UploadTypeInfo, bool>> expression)
        {
            // Builds a SubSonic Select on the data-model table and counts the rows matching the
            // expression.
            return new Select().From<UploadTypeInfo>().Where(expression).GetRecordCount();
        }

        /// <summary>
        /// 从IIS缓存中得到UploadType表的Model实体集合，若无则由数据库取出并存到IIS
        /// 返回UploadType表的Model实体集合，它是一个List对象
        /// </summary>
        /// <param name="expression">查询条件</param>
        /// <returns>返回UploadType表的Model实体集合</returns>
        public IList<UploadType> Find(Expression<Func<UploadType, bool>> expression)
        {
            // Filters the cached list in memory and returns null rather than an empty list when
            // nothing matches, so callers must check for null.
            IList<UploadType> list = this.GetList();
            if (list == null) return null;
            IQueryable<UploadType> listTemp = list.AsQueryable().Where(expression);
            if (!listTemp.Any()) return null;
            return listTemp.ToList();
        }
        #endregion

        #region ===返回一个bool的方法===========
        /// <summary>
        /// 检查指定的主键在表中是否存在
        /// </summary>
        /// <param name="id">id值</param>
        /// <returns>布尔值表示是否存在</returns>
        public bool Exist(int id)
        {
            // Ids of zero or below count as absent without any lookup.
            if (id <= 0) return false;
            // With the cache on, existence is checked against the cached list; otherwise the
            // database is asked directly.
            if (CommonBll.IsUseCache()) return this.Exist(x => x.Id == id);
            else return UploadTypeInfo.Exists(x => x.Id == id);
        }

        /// <summary>
        /// 检查此对象是否存在
        /// </summary>
        /// <param name="expression">表达式</param>
        /// <returns>布尔值表示是否存在</returns>
        public bool Exist(Expression<Func<UploadType, bool>> expression)
        {
            IList<UploadType> list = this.GetList();
            if (list == null) return false;
            // A null list gives false before this line is reached; otherwise the result is true if
            // any cached entry satisfies the expression.
            return list.AsQueryable().Any<UploadType>(expression);
        }
        #endregion

        #region ===获取DataTable的方法==========
        /// <summary>
        /// 从数据库中取出UploadType表的匹配记录，并转换成DataTable
        /// </summary>
        /// <param name="wheres">查询条件</param>
        /// <returns>从数据库返回UploadType表集合一个DataTable</returns>
        public DataTable GetDataTable(bool norepeat = false, int top = 0, List<string> columns = null, int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null, List<string> sorts = null)
        {
            try
            {
                SelectHelper sqlQuery = new SelectHelper();
                // All paging, column, condition and sort arguments pass straight to SelectHelper.
                // Failures are logged, and the method returns null.
                return sqlQuery.SelectDataTable<UploadTypeInfo>(norepeat, top, columns, pageIndex, pageSize, wheres, sorts);
            }
            catch (Exception ex) { CommonBll.WriteLog("获取UploadType表记录时出现异常", ex); }
            return null;
        }
        #endregion

        #region ===从数据库中取出记录集，并绑定到DataGrid中方法====
        /// <summary>
        /// 绑定表格
        /// </summary>
        public void BindGrid(Grid grid, int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null, List<string> sorts = null)
        {
            // Times the count and the bind together. The elapsed time is stored in the session as
            // seconds, for example 1234 ms becomes "1.234".
            Stopwatch myWatch = new Stopwatch();
            myWatch.Start();
            try
            {
                // The count uses the same conditions as the page query, so the grid's pager
                // reflects the filtered total.
                grid.RecordCount = GetRecordCount(wheres);
                if (grid.RecordCount == 0)
                {
                    grid.Rows.Clear();
                    // Returning here skips the timing lines below, so SpendingTime keeps its
                    // previous value when there are no rows.
                    return;
                }
                // Loads only the requested page, using the same conditions and sort order as the
                // count.
                grid.DataSource = this.GetDataTable(false, 0, null, pageIndex, pageSize, wheres, sorts);
                grid.DataBind();
            }
            catch (Exception ex) { CommonBll.WriteLog("获取用户操作日志表记录时出现异常", ex); }
            myWatch.Stop();
            System.Web.HttpContext.Current.Session["SpendingTime"] = (myWatch.ElapsedMilliseconds / 1000.0).ToString();
        }

        /// <summary>
        /// 绑定表格
        /// </summary>
        public void BindGrid(Grid grid, int parentValue, List<SqlqueryCondition> wheres = null, List<string> sorts = null, string parentId = "ParentId")
        {
            Stopwatch myWatch = new Stopwatch();
            myWatch.Start();
            try
            {
                // Reads every matching row without paging, because DataTableTidyUp reorganizes the
                // whole table by Id and the parent column, starting from parentValue.
                DataTable dt = this.GetDataTable(false, 0, null, 0, 0, wheres, sorts);
                grid.DataSource = DataTableHelper.DataTableTidyUp(dt, "Id", parentId, parentValue);
                grid.DataBind();
            }
            catch (Exception ex) { CommonBll.WriteLog("绑定表格时出现异常", ex); }
            myWatch.Stop();
            System.Web.HttpContext.Current.Session["SpendingTime"] = (myWatch.ElapsedMilliseconds / 1000.0).ToString();
        }

        /// <summary>
        /// 绑定表格
        /// </summary>
        public void BindGrid(Grid grid, int parentValue, List<string> sorts = null, string parentId = "ParentId")
        {
            // Same tree binding with no conditions.
            this.BindGrid(grid, parentValue, null, sorts, parentId);
        }
        #endregion
                
        #region ===数据保存方法============
        /// <summary>
        /// 保存实体数据
        /// </summary>
        /// <param name="page">页面对象Page</param>
        /// <param name="model">对象实体</param>
        /// <param name="isCache">是否要对修改了的对象实体进行存储</param>
        /// <returns></returns>
        public void Save(System.Web.UI.Page page, UploadTypeInfo model, bool isCache = true)
        {
            try
            {
                // An Id of 0 marks a new record. This is read before Save so the log can say
                // "added" or "edited"; the Id in the message is read after Save.
                bool isAdd = model.Id == 0;
                model.Save();
                if (CommonBll.IsUseCache() && isCache)
                {
                    // Patches the single cached entry instead of reloading the whole list.
                    this.SetModelForCache(model);
                }
                // The message keeps a "{0}" placeholder, which UseLogBll.Save fills in.
                UseLogBll.GetInstence().Save(page, "{0}" + (isAdd ? "添加" : "编辑") + "UploadType记录成功，ID为【" + model.Id + "】");
            }
            catch (Exception ex)
            {
                string errorInfo = "执行UploadTypeBll.Save()函数出错！";
                CommonBll.WriteLog(errorInfo, ex);
                // Unlike the read methods, this one rethrows after logging, so callers see the
                // failure.
                throw;
            }
        }
        #endregion

        #region ===删除数据方法============

        /// <summary>
        /// 根据ID删除对应的记录
        /// </summary>
        /// <param name="page">页面对象Page</param>
        /// <param name="id">id字段</param>
        public void Delete(System.Web.UI.Page page, int id)
        {
            // Builds the delete statement from the table and key-column constants and the integer
            // id.
            string sqlString = string.Format("delete from {0} where {1} = {2}",
                UploadTypeTable.TableName, UploadTypeTable.Id, id);

            DeleteHelper delete = new DeleteHelper();
            delete.Delete(sqlString);
            // The cached entry is removed only after the database delete has run.
            if (CommonBll.IsUseCache()) { this.DelCache((long)id); }
            UseLogBll.GetInstence().Save(page, "{0}删除了UploadType表id为【" + id + "】的记录！");
        }

        /// <summary>
        /// 根据ID集合删除对应的多条记录
        /// </summary>
        public void Delete(System.Web.UI.Page page, int[] id)
        {
			// A null or empty array does nothing and writes no log.
			if (id == null || id.Length == 0) return;
            // For example, {3, 5, 8} becomes "3,5,8", and the statement ends with "in (3,5,8)".
            string ids = string.Join(",", id);
            string sqlString = string.Format("delete from {0} where {1} in ({2})",
                UploadTypeTable.TableName, UploadTypeTable.Id, ids);

            DeleteHelper delete = new DeleteHelper();
            delete.Delete(sqlString);
            // Passes a List<int>, which matches the int unboxing in DelCache(IEnumerable).
            if (CommonBll.IsUseCache()) { this.DelCache(id.ToList()); }
            UseLogBll.GetInstence().Save(page, "{0}删除了UploadType表id为【" + ids + "】的记录！");
        }

        /// <summary>
        /// 根据条件表达式删除多条记录
        /// </summary>
        /// <param name="expression">表达式</param>
        public void Delete(System.Web.UI.Page page, Expression<Func<UploadTypeInfo, bool>> expression)
        {
            UploadTypeInfo.Delete(expression);
            // The rows an expression deleted are not known here, so the cache is dropped and
            // immediately rebuilt.
            if (CommonBll.IsUseCache()) { this.DelAllCache(); this.GetList(); }
            UseLogBll.GetInstence().Save(page, "{0}删除了UploadType表记录！");
        }
        #endregion

        #region ===拖动后更新排序的方法==========
        /// <summary>
        /// 更新排序
        /// </summary>
        /// <param name="page">页面对象</param>
        /// <param name="grid1">FineUI表格控件</param>
        /// <param name="tbxSortId">NumberBox控件</param>
        /// <param name="sortIdName">排序字段，默认为SortId</param>
        /// <returns></returns>
        public bool UpdateSort(System.Web.UI.Page page, Grid grid1, string tbxSortId, string sortIdName = "SortId")
        {
            // The row reordering itself is done by CommonBll on the "UploadType" table keyed by
            // "Id". The cache is rebuilt only if that succeeds.
            if (CommonBll.UpdateSort(page, grid1, tbxSortId, "UploadType", sortIdName, "Id"))
            {
                if (CommonBll.IsUseCache()) { this.DelAllCache(); this.GetList(); }
                UseLogBll.GetInstence().Save(page, "{0}更新了UploadType表排序！");
                return true;
            }
            return false;
        }
        #endregion

        #region ===自动重新设置排序的方法========
        /// <summary>
        /// 自动重新设置排序，每个项之间的排序大小相差10
        /// </summary>
        /// <param name="page">页面对象Page</param>
        /// <param name="strWhere">条件</param>
        /// <param name="isExistsMoreLv">是否存在上下级，比如类别表</param>
        /// <param name="pid">父项</param>
        /// <param name="fieldName">字段，比如SortId</param>
        /// <param name="fieldParentId">父项字段，比如ParentId</param>
        /// <returns></returns>
        public bool UpdateAutoSort(System.Web.UI.Page page, string strWhere = "", bool isExistsMoreLv = false, int pid = 0, string fieldName = "SortId", string fieldParentId = "ParentId")
        {
            // CommonBll renumbers the rows. On success the cache is reloaded so cached entries
            // carry the new order.
            if (CommonBll.AutoSort("Id", "UploadType", strWhere, isExistsMoreLv, pid, fieldName, fieldParentId))
            {
                if (CommonBll.IsUseCache()) { this.DelAllCache(); this.GetList(); }
                UseLogBll.GetInstence().Save(page, "{0}对UploadType表进行了自动排序操作！");
                return true;
            }
            return false;
        }
        #endregion
        
        #region ===返回单个字段值的方法=========
        /// <summary>
        /// 根据主键取字段对应的值
        /// </summary>
        /// <param name="id">id值</param>
        /// <param name="colName">要返回的字段</param>
        /// <param name="isCache">是否启用Redis</param>
        /// <returns>返回查询值</returns>
        public object GetFieldValue(int id, string colName, bool isCache = true)
        {
            // Passes null as the condition column, which the next overload turns into the Id
            // column.
            return this.GetFieldValue(colName, null, id, isCache);
        }

        /// <summary>
        /// 查询单个字段值返回字符串
        /// </summary>
        /// <param name="colName">返回获取的字段</param>
        /// <param name="conditionColName">条件字段</param>
        /// <param name="value">条件字段值</param>
        /// <param name="isCache">是否启用Redis</param>
        /// <returns></returns>
        public object GetFieldValue(string colName, string conditionColName, object value, bool isCache = true)
        {
            // A null or empty condition column defaults to the primary key.
            if (string.IsNullOrEmpty(conditionColName)) conditionColName = UploadTypeTable.Id;
            if (isCache)
            {
                if (CommonBll.IsUseCache())
                {
                    // When matching on Id, the value goes through ConvertHelper.Cint0 so it
                    // reaches the (int) cast in GetModelForCache(string, object) as an int.
                    UploadType model = this.GetModelForCache(conditionColName, conditionColName == UploadTypeTable.Id ? ConvertHelper.Cint0(value) : value);
                    return GetFieldValue(model, colName);
                }
                else { return this.GetFieldValue(colName, conditionColName, value, false); }
            }
            else
            {
                List<SqlqueryCondition> wheres = new List<SqlqueryCondition>();
                // Builds a single equality condition on the chosen column and reads the value from
                // the database.
                wheres.Add(new SqlqueryCondition(ConstraintType.Where, conditionColName, Comparison.Equals, value));
                return GetFieldValue(colName, wheres);
            }
        }

        /// <summary>
        /// 查询单个字段值返回字符串
        /// </summary>
        /// <param name="colName">返回获取的字段</param>
        /// <param name="expression">查询条件</param>
        /// <returns></returns>
        public object GetFieldValue(string colName, Expression<Func<UploadType, bool>> expression)
        {
            // Reads from the cached list only; a missing match or an unknown column gives null.
            return GetFieldValue(GetModelForCache(expression), colName);
        }

        /// <summary>
        /// 查询单个字段值返回对象
        /// </summary>
        /// <returns></returns>
        public object GetFieldValue(string colName, string wheres)
        {
            try
            {
                // Loads the whole table with the default GetDataTable arguments, then picks the
                // value from the rows matched by the row-filter string.
                return DotNet.Utilities.DataTableHelper.DataTable_Find_Value(this.GetDataTable(), wheres, colName);
            }
            catch (Exception ex) { CommonBll.WriteLog("查询数据出现异常", ex); }
            return null;
        }

        /// <summary>
        /// 查询单个字段值返回对象
        /// </summary>
        /// <param name="colName">返回获取的字段</param>
        /// <param name="wheres">查询条件</param>
        /// <returns></returns>
        public object GetFieldValue(string colName, List<SqlqueryCondition> wheres)
        {
            SelectHelper sqlQuery = new SelectHelper();
            // Reads the value directly from the database through SelectHelper.
            return sqlQuery.GetColumnsValue<UploadTypeInfo>(colName, wheres);
        }

        private object GetFieldValue(UploadType model, string colName)
        {
            // Maps a column name to the matching property of an in-memory model. A null model, an
            // empty name or an unknown name gives null.
            if (model == null || string.IsNullOrEmpty(colName)) return null;
            switch (colName)
            {
                case UploadTypeTable.Id: return model.Id;
                case UploadTypeTable.TypeKey: return model.TypeKey;
                case UploadTypeTable.Name: return model.Name;
                case UploadTypeTable.Ext: return model.Ext;
                case UploadTypeTable.IsSys: return model.IsSys;
                case UploadTypeTable.Manager_Id: return model.Manager_Id;
                case UploadTypeTable.Manager_CName: return model.Manager_CName;
                case UploadTypeTable.UpdateDate: return model.UpdateDate;
            }
            return null;
        }
        #endregion

        #region ===更新单个字段值的方法=========

        #region ==根据条件更新==
        /// <summary>
        /// 对实体中的字段修改为最新的值，根据条件记录（注意：值会修改传入的实体对象）
        /// </summary>
        public void UpdateValue(System.Web.UI.Page page, Dictionary<string, object> dic, List<SqlqueryCondition> wheres = null, string content = "", bool isCache = true)
        {
            UpdateHelper update = new UpdateHelper();
            // Writes the dictionary's column values to the rows matched by the conditions, passing
            // wheres through as given.
            update.Update<UploadTypeInfo>(dic, wheres);
            // The rows changed are not known, so the cache is dropped and rebuilt when caching is
            // requested.
            if (isCache && CommonBll.IsUseCache()) { this.DelAllCache(); this.GetList(); }
            // A null or empty content is replaced by the default message; otherwise the caller's
            // text is logged.
            if (string.IsNullOrEmpty(content))
            {
                UseLogBll.GetInstence().Save(page, (content != "" ? content : "{0}修改了UploadType表记录。"));
            }
            else { UseLogBll.GetInstence().Save(page, content); }
        }
        #endregion

        #region ==Dictionary更新==
        /// <summary>
        /// 对实体中的字段修改为最新的值，根据ID值更新（注意：值会修改传入的实体对象）
        /// </summary>
        public void UpdateValue(System.Web.UI.Page page, int id, Dictionary<string, object> dic, string content = "", bool isCache = true)
        {
            // Only an empty string is replaced by the default message, which names the Id.
            content = (content != "" ? content : "{0}修改了UploadType表主键Id值为" + id + "的记录。");
            List<SqlqueryCondition> wheres = null;
            // An id of zero or below leaves wheres null, so the update is sent with no condition
            // list.
            if (id > 0)
            {
                wheres = new List<SqlqueryCondition>();
                wheres.Add(new SqlqueryCondition(ConstraintType.Where, UploadTypeTable.Id, Comparison.Equals, id));
            }

            // The cache is patched before the database write. The entry, read from the database if
            // it is not cached, gets the new values and is put back in the list. If no entry
            // exists at all, the whole cache is dropped.
            if (isCache && CommonBll.IsUseCache())
            {
                UploadType model = this.GetModelForCache(id);
                SetModelValue(model, dic);
                if (model != null) this.SetModelForCache(model); else this.DelAllCache();
            }
            // Passes isCache = false so the inner call does not throw away the cache entry just
            // patched.
            this.UpdateValue(page, dic, wheres, content, false);
        }
        #endregion

        #region ==根据ID更新==

        /// <summary>
        /// 根据ID更新某一字段记录
        /// </summary>
        public void UpdateValue(System.Web.UI.Page page, int id, string columnName, object columnValue, string content = "", bool isCache = true)
        {
            // Wraps one column and value in a dictionary and builds a default log line naming
            // both.
            content = (content != "" ? content : "{0}修改了UploadType表主键Id值为" + id + "的记录，将" + columnName + "字段值修改为" + columnValue);
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(columnName, columnValue);
            this.UpdateValue(page, id, dic, content, isCache);
        }

        /// <summary>
        /// 根据ID更新某二个字段记录
        /// </summary>
        public void UpdateValue(System.Web.UI.Page page, int id, string columnName1, object columnValue1, string columnName2, object columnValue2, string content = "", bool isCache = true)
        {
            content = (content != "" ? content : "{0}修改了UploadType表主键Id值为" + id + "的记录，将" + columnName1 + "字段值修改为" + columnValue1 + "，" + columnName2 + "字段值修改为" + columnValue2);
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Dictionary.Add throws ArgumentException if both column names are the same.
            dic.Add(columnName1, columnValue1);
            dic.Add(columnName2, columnValue2);
            this.UpdateValue(page, id, dic, content, isCache);
        }
        #endregion

        #endregion

        #region ===其他方法===================

        #region ==根据条件返回实体==
        /// <summary>
        /// 根据条件返回实体
        /// </summary>
        public UploadType GetModel_ByTypeKey(System.Web.UI.Page page, string key, bool isCache = true)
        {
            // An empty key returns null without any lookup.
            if (string.IsNullOrEmpty(key)) return null;
            // The cached path returns the first entry with this key; the database path expects at
            // most one row.
            if (isCache && CommonBll.IsUseCache()) { return GetModelForCache(x => x.TypeKey == key); }
            return this.Transform(UploadTypeInfo.SingleOrDefault(x => x.TypeKey == key));
        }
        #endregion

        #region ==得到指定栏目ID对应的栏目名称==
        /// <summary>
        /// 得到指定栏目ID对应的栏目名称
        /// </summary>
        /// <param name="page">页面对象</param>
        /// <param name="pkValue">主键值</param>
        /// <param name="isCache">是否启用Redis</param>
        /// <returns></returns>
        public string GetName(System.Web.UI.Page page, int pkValue, bool isCache = true)
        {
            // Returns an empty string, not null, when the record is missing on either path.
            if (isCache && CommonBll.IsUseCache())
            {
                UploadType model = GetModelForCache(pkValue);
                return model == null ? "" : model.Name;
            }
            UploadTypeInfo modelDm = UploadTypeInfo.SingleOrDefault(x => x.Id == pkValue);
            return modelDm == null ? "" : modelDm.Name;
        }
        #endregion

        #region ==是否启用系统属性==
        /// <summary>
        /// 是否启用系统属性
        /// </summary>
        /// <param name="page">页面对象</param>
        /// <param name="pkValue">主键值</param>
		/// <param name="updateValue">更新值</param>
        /// <param name="isCache">是否启用Redis</param>
        public void UpdateIsSys(System.Web.UI.Page page, int pkValue, int updateValue, bool isCache = true)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The int value is stored as given. On the cache path, SetModelValue converts it with
            // ConvertHelper.Ctinyint.
            dic[UploadTypeTable.IsSys] = updateValue;
            // Goes through the Id-based update, so the cache is patched the same way and the log
            // records the new IsSys value.
            this.UpdateValue(page, pkValue, dic, "{0}" + "更新了UploadType表id为【" + pkValue + "】的记录，更新内容为将IsSys字段值修改为" + updateValue, isCache);
        }
        #endregion

        #endregion
    }
}
