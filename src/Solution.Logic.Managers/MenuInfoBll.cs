/*
 * Manages MenuInfo records for a web application, converting between database entity objects and
 * plain model objects and keeping an in-process list of all rows as a cache. GetList is the hub:
 * when caching is on it returns the cached list, reloading it from the database when it is absent
 * or its stored timestamp is judged expired. GetModel, Find, Exist, GetModelForCache and
 * GetRecordCount search that list instead of querying. Save, Delete, UpdateValue and the sort
 * methods change the database first, then either patch the list in place or clear it and call
 * GetList to rebuild it, and log the action through UseLogBll. GetDataTable and the Grid binders
 * always query the database, and the binders record elapsed time in the session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Diagnostics;
using System.Web;
using FineUI;
using DotNet.Utilities;
using Solution.DataAccess;
using Solution.DataAccess.Model;
using DataModel = Solution.DataAccess.DataModel;
using Solution.DataAccess.DbHelper;
using Solution.DataAccess.DbHelper.ConditionFun;
using Solution.DataAccess.IDataAccess;
using Solution.DataAccess.IDataAccess.IManagers;
using SubSonic.Query;

namespace Solution.Logic.Managers
{ 
	/// <summary>
	/// MenuInfo表管理Bll
	/// </summary>
	public class MenuInfoBll : LogicBase
	{
		//删除缓存时使用的Key
		private const string const_CacheKey = "Cache_MenuInfo";
		/// <summary>
		/// Key under which GetList stores the time the list was cached;
		/// CommonBll.CheckCacheIsExpired reads it to decide whether the list must be dropped.
		/// </summary>
		private const string const_CacheKey_Date = "Cache_MenuInfo_Date";

		/// <summary>
		/// Shared instance handed out by GetInstence, created on the first request and reused by
		/// every later caller.
		/// </summary>
		private static MenuInfoBll _MenuInfoBll = null;

		/// <summary>
		/// 获取MenuInfoBll实例化对象
		/// </summary>
		/// <returns>MenuInfoBll实例化对象</returns>
		public static MenuInfoBll GetInstence()
		{
			if (_MenuInfoBll == null) _MenuInfoBll = new MenuInfoBll();                
            return _MenuInfoBll;
		}

        /// <summary>
        /// 清除缓存
        /// </summary>
        private void DelAllCache()
        {
            // Removes both the list and its timestamp, so the next GetList finds no cached object
            // and reloads from the database; the CommonBll entry and the parameterless DelCache
            // inherited from LogicBase are cleared as well.
            CacheHelper.RemoveOneCache(const_CacheKey);
            CacheHelper.RemoveOneCache(const_CacheKey_Date);
            CommonBll.RemoveCache(const_CacheKey);
            DelCache();
        }

		/// <summary>
        /// 获取List
		/// </summary>
		/// <returns>List</returns>
        public IList<MenuInfo> GetList(bool isCache = true)
		{
			try 
			{
				// The cache path runs only when caching is enabled globally and the caller allows
				// it; GetList(false) forces the database path below.
				if (CommonBll.IsUseCache() && isCache)
				{ 
					//从IIS缓存获取List首先判断List有效性
					if (CommonBll.CheckCacheIsExpired(const_CacheKey_Date))
                    {
                        // An expired timestamp drops the cached list, so the null check below
                        // reloads it.
                        DelAllCache();
                    }
					
					//缓存为空则获取DataTable后创建List
                    var cacheObj = CacheHelper.GetCache(const_CacheKey);
					if (cacheObj == null)
					{
						// Recursing with isCache false reads straight from the database; the fresh
						// list is then stored together with DateTime.Now, which later expiry
						// checks compare against.
						IList<MenuInfo> listinfo = GetList(false);

                        CacheHelper.SetCache(const_CacheKey, listinfo);
                        CacheHelper.SetCache(const_CacheKey_Date, DateTime.Now);
						return listinfo;
					}

					// The cached object is returned as is; SetModelForCache and the DelCache
					// overloads add to and remove from the list that GetList returns.
					return (IList<MenuInfo>) cacheObj;
				}

				//从数据库中获取
				IList<MenuInfo> list = null;
				    
				// GetExpression supplies an optional row filter for this entity type; with none
				// every row is read, otherwise only matching rows are converted.
				Expression<Func<DataModel.MenuInfo, bool>> expression = GetExpression<DataModel.MenuInfo>();
				if(expression == null)
				{
                    var queryList = DataModel.MenuInfo.All();
					list = queryList == null ? null : Transform(queryList.ToList()); 
				}
				else
				{
                    var queryList = DataModel.MenuInfo.Find(expression);
					list = queryList == null ? null : Transform(queryList);
				}

                return list;
			} 
			catch (Exception ex) 
			{
				// Any failure in the cache or in the database read is logged and reported as a
				// null list rather than thrown, so callers must handle null.
				CommonBll.WriteLog("从IIS缓存中获取" + DataModel.MenuInfoTable.TableName + "表记录时出现异常", ex);
				return null;
			}
		}

		/// <summary>
		/// 获取MenuInfo
		/// </summary>
		/// <param name="id">主键</param>
		/// <param name="isCache">是否重新载入缓存</param>
        /// <returns>MenuInfo</returns>
        public MenuInfo GetModel(long id, bool isCache = true)
		{
            // With caching on, the lookup runs against the cached list; SingleOrDefault there
            // throws if two cached entries share the Id, and no try block catches it in this
            // method.
            if (CommonBll.IsUseCache() && isCache)
			{
                IList<MenuInfo> list = GetList();
				if(list == null)
				{
					return null;
				}

                return list.SingleOrDefault(x => x.Id == id);
			}

            // Without caching, one row is read by primary key and converted; a missing row gives
            // null.
            var model = DataModel.MenuInfo.SingleOrDefault(x => x.Id == id);
            if(model == null)
            {
                return null;
            }

            return Transform(model);
		}

        /// <summary>
        /// 从缓存服务器中获取MenuInfo
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>MenuInfo</returns>
        public MenuInfo GetModelForCache(long id)
        {
            try
            {
                // The cached list is searched first; only on a miss is the database read, and the
                // row found there is returned without being added to the list.
                var model = GetModelForCache(x => x.Id == id);
                if (model == null)
                {
                    var data = DataModel.MenuInfo.SingleOrDefault(x => x.Id == id);
                    if (data == null)
                    {
                        return null;
                    }

                    model = Transform(data);
                    return model;
                }

                return model;
            }
            catch (Exception ex)
            {
                // Errors from the cache search or the database read are logged and end as null, so
                // null means either not found or failed.
                CommonBll.WriteLog("从Redis缓存中获取" + DataModel.MenuInfoTable.TableName + "表记录时出现异常", ex);
                return null;
            }
        }

        /// <summary>
        /// 从缓存服务器中获取MenuInfo
        /// </summary>
        /// <param name="conditionColName">条件字段</param>
        /// <param name="value">条件值</param>
        /// <returns>MenuInfo</returns>
        public MenuInfo GetModelForCache(string conditionColName, object value)
        {
            try
            {
                // The list is read before the switch, so a null list makes the first
                // SingleOrDefault or FirstOrDefault call throw, which the catch turns into null.
                var list = GetList();
                MenuInfo result = null;
                Expression<Func<DataModel.MenuInfo, bool>> expression = null;
                // Each case builds both an in-memory test and the matching database expression;
                // the casts unbox value, so it must already be a boxed int for Id, ParentId, Sort
                // and Depth and a boxed byte for IsDisplay and IsMenu, otherwise an
                // InvalidCastException ends in the catch and yields null.
                switch (conditionColName)
                {
                    case DataModel.MenuInfoTable.Id:
                        // Id uses SingleOrDefault, so duplicate Ids in the list throw; every other
                        // column takes the first match.
                        result = list.SingleOrDefault(x => x.Id == (int)value);
                        expression = x => x.Id == (int)value;
                        break;
                    case DataModel.MenuInfoTable.Name:
                        result = list.FirstOrDefault(x => x.Name == (string)value);
                        expression = x => x.Name == (string)value;
                        break;
                    case DataModel.MenuInfoTable.Url:
                        result = list.FirstOrDefault(x => x.Url == (string)value);
                        expression = x => x.Url == (string)value;
                        break;
                    case DataModel.MenuInfoTable.ParentId:
                        result = list.FirstOrDefault(x => x.ParentId == (int)value);
                        expression = x => x.ParentId == (int)value;
                        break;
                    case DataModel.MenuInfoTable.Sort:
                        result = list.FirstOrDefault(x => x.Sort == (int)value);
                        expression = x => x.Sort == (int)value;
                        break;
                    case DataModel.MenuInfoTable.Depth:
                        result = list.FirstOrDefault(x => x.Depth == (int)value);
                        expression = x => x.Depth == (int)value;
                        break;
                    case DataModel.MenuInfoTable.IsDisplay:
                        result = list.FirstOrDefault(x => x.IsDisplay == (byte)value);
                        expression = x => x.IsDisplay == (byte)value;
                        break;
                    case DataModel.MenuInfoTable.IsMenu:
                        result = list.FirstOrDefault(x => x.IsMenu == (byte)value);
                        expression = x => x.IsMenu == (byte)value;
                        break;
                    // An unknown column name returns null without touching the database.
                    default:
                        return null;
                }

                if (result == null)
                {
                    // On a cache miss the database is searched with the same condition, and the
                    // row found is converted but not added to the cached list.
                    var data = DataModel.MenuInfo.SingleOrDefault(expression);
                    if (data == null)
                    {
                        return null;
                    }

                    result = Transform(data);
                    return result;
                }

                return result;
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("从Redis缓存中获取" + DataModel.MenuInfoTable.TableName + "表记录时出现异常", ex);
                return null;
            }
        }

        /// <summary>
        /// 从缓存服务器中获取MenuInfo
        /// </summary>
        /// <param name="expression">条件</param>
        /// <returns>MenuInfo</returns>
        public MenuInfo GetModelForCache(Expression<Func<MenuInfo, bool>> expression)
        {
            // Searches only the cached list, never the database; a null expression returns the
            // first cached entry, and a null list gives null.
            var list = GetList();
            if (expression == null)
            {
                return list == null ? null : list.FirstOrDefault();
            }
            return list == null ? null : list.AsQueryable().FirstOrDefault(expression);
        }

        /// <summary>
        /// 修改或添加缓存值
        /// </summary>
        /// <param name="model">MenuInfo</param>
        public void SetModelForCache(MenuInfo model)
        {
            // The existing entry with the same Id is removed before the model is appended, so the
            // list keeps one entry per Id and the replaced entry moves to the end; the list must
            // be non-null, or Add throws.
            var list = GetList();
            
            //先删除
            DelCache(model.Id);
            
            list.Add(model);
        }

        /// <summary>
        /// 修改或添加缓存值
        /// </summary>
        /// <param name="model">Solution.DataAccess.DataModel.MenuInfo</param>
        public void SetModelForCache(DataModel.MenuInfo model)
        {
            // Converts the database entity into a new model first, so the cache holds a separate
            // object rather than the entity passed in.
            SetModelForCache(Transform(model));
        }

        /// <summary>
        /// 删除缓存值
        /// </summary>
        /// <param name="id">主键</param>
        public bool DelCache(long id)
        {
            var list = GetList();
			if(list == null)
			{
                return false;
			}

            // Returns false when the list is unavailable or holds no entry with this id; two
            // entries with the same id make SingleOrDefault throw.
            var model = list.SingleOrDefault(x => x.Id == id);
            if (model == null)
            {
                return false;
            }

            return list.Remove(model);
        }

        /// <summary>
        /// 删除缓存值
        /// </summary>
        /// <param name="ids">主键集合</param>
        public void DelCache(IEnumerable ids)
        {
            // The foreach casts each element to int, so ids must hold int values; each call
            // fetches the list again through GetList. Delete passes a List<int> here.
            foreach(int id in ids)
            {
                DelCache(id);
            }
        }

        /// <summary>
        /// 删除缓存值
        /// </summary>
        /// <param name="expression">条件</param>
        public void DelCache(Expression<Func<MenuInfo, bool>> expression)
        {
            var list = GetList();
            // An empty or unavailable list returns at once, before the null-expression check, so
            // DelAllCache is not reached in that case.
            if (list == null || list.Count == 0)
            {
                return;
            }

            if (expression == null)
            {
                //移除所有缓存
                DelAllCache();
                return;
            }

            var data = list.AsQueryable().Where(expression);
            // Matches are copied with ToList before removal, because removing from the list while
            // the query is still enumerating it would throw.
            foreach (var model in data.ToList())
            {
                list.Remove(model);
            }
        }

		/// <summary>
		/// 数据转换
		/// </summary> 
        /// <param name="model">Solution.DataAccess.DataModel.MenuInfo</param>
        /// <returns>Solution.DataAccess.Model.MenuInfo</returns>
        public MenuInfo Transform(Solution.DataAccess.DataModel.MenuInfo model)
        {     
        	// Copies the eight columns one by one into a new model; a null entity gives null. A
        	// column added to the table must also be added to the reverse Transform,
        	// SetModelValue, GetFieldValue and the GetModelForCache switch.
        	if (model == null) return null;       
			
            Solution.DataAccess.Model.MenuInfo info = new Solution.DataAccess.Model.MenuInfo();
			
			info.Id = model.Id;
			info.Name = model.Name;
			info.Url = model.Url;
			info.ParentId = model.ParentId;
			info.Sort = model.Sort;
			info.Depth = model.Depth;
			info.IsDisplay = model.IsDisplay;
			info.IsMenu = model.IsMenu; 
            return info; 
        }

        /// <summary>
        /// List数据转换
        /// </summary>
        /// <param name="sourceList">Solution.DataAccess.DataModel.MenuInfo</param>
        /// <returns>Solution.DataAccess.Model.MenuInfo</returns>
        public IList<MenuInfo> Transform(IList<Solution.DataAccess.DataModel.MenuInfo> sourceList)
        {
            // sourceList must not be null, since ToList on null throws; null elements become null
            // entries because the single-item Transform returns null for them.
            List<MenuInfo> list = new List<MenuInfo>();
            sourceList.ToList().ForEach(r => list.Add(Transform(r)));
            return list;
        }
        
        /// <summary>
        /// 数据转换 
        /// </summary> 
        /// <param name="model">Solution.DataAccess.Model.MenuInfo</param>
        /// <returns>Solution.DataAccess.DataModel.MenuInfo</returns>
        public Solution.DataAccess.DataModel.MenuInfo Transform(MenuInfo model)
        {     
        	// Reverse copy from model to a new database entity, field by field; null in gives null
        	// out.
        	if (model == null) return null;       
			
            Solution.DataAccess.DataModel.MenuInfo info = new Solution.DataAccess.DataModel.MenuInfo();
			
			info.Id = model.Id;
			info.Name = model.Name;
			info.Url = model.Url;
			info.ParentId = model.ParentId;
			info.Sort = model.Sort;
			info.Depth = model.Depth;
			info.IsDisplay = model.IsDisplay;
			info.IsMenu = model.IsMenu; 
            return info; 
        }

        /// <summary>
        /// List数据转换
        /// </summary>
        /// <param name="sourceList">Solution.DataAccess.Model.MenuInfo</param>
        /// <returns>Solution.DataAccess.DataModel.MenuInfo</returns>
        public IList<Solution.DataAccess.DataModel.MenuInfo> Transform(IList<MenuInfo> sourceList)
        {
            // Same contract as the other list overload: non-null input, output in the same order
            // as the input.
            List<Solution.DataAccess.DataModel.MenuInfo> list = new List<Solution.DataAccess.DataModel.MenuInfo>();
            sourceList.ToList().ForEach(r => list.Add(Transform(r)));
            return list;
        }

		/// <summary>
		/// 设置模型指定键值
		/// </summary>
		/// <param name="model">Solution.DataAccess.Model.MenuInfo</param>
		/// <param name="dic">键值对</param>
        public void SetModelValue(MenuInfo model, Dictionary<string, object> dic)
		{
			// Applies each pair through the single-column overload; a null model or dictionary
			// does nothing.
			if(model == null || dic == null) return;            

			foreach(KeyValuePair<string, object> kvp in dic)
			{
				SetModelValue(model, kvp.Key, kvp.Value);
			} 
		}

        /// <summary>
		/// 设置模型指定键值
        /// </summary>
		/// <param name="model">Solution.DataAccess.Model.MenuInfo</param>
		/// <param name="colName">字段名</param>
		/// <param name="value">值</param>
		public void SetModelValue(MenuInfo model, string colName, object value)
        {
			// Column names are matched against the table's column constants; an unmatched name is
			// ignored silently.
			if(model == null || string.IsNullOrEmpty(colName)) return;

			switch(colName)
			{
				case DataModel.MenuInfoTable.Id:
					// Id, ParentId, Sort and Depth unbox with (int), so the value must be a boxed
					// int; a long or a string throws InvalidCastException.
					model.Id = (int)value;
					break;
				case DataModel.MenuInfoTable.Name:
					model.Name = (string)value;
					break;
				case DataModel.MenuInfoTable.Url:
					model.Url = (string)value;
					break;
				case DataModel.MenuInfoTable.ParentId:
					model.ParentId = (int)value;
					break;
				case DataModel.MenuInfoTable.Sort:
					model.Sort = (int)value;
					break;
				case DataModel.MenuInfoTable.Depth:
					model.Depth = (int)value;
					break;
				case DataModel.MenuInfoTable.IsDisplay:
					// The flag columns go through ConvertHelper.Ctinyint rather than an unboxing
					// cast, so the int that UpdateIsDisplay and UpdateIsMenu store is handed to
					// that helper instead of being cast to byte.
					model.IsDisplay = ConvertHelper.Ctinyint(value);
					break;
				case DataModel.MenuInfoTable.IsMenu:
					model.IsMenu = ConvertHelper.Ctinyint(value);
					break;
            }
        }
        
		/// <summary>
		/// 获取记录总数
		/// </summary> 
        /// <returns>记录总数</returns>
		public int GetRecordCount() 
		{
            // With caching on, the count is the length of the cached list, or 0 when it cannot be
            // loaded; otherwise the database is counted with no conditions.
            if (CommonBll.IsUseCache())
            {
                IList<MenuInfo> list = GetList();
                return list == null ? 0 : list.Count;
            }
            SelectHelper helper = new SelectHelper();
            return helper.GetRecordCount<DataModel.MenuInfo>(null, false);   
		}

        /// <summary>
		/// 获取记录总数
		/// </summary>
		/// <param name="wheres">条件</param> 
        /// <returns>记录总数</returns>
        public int GetRecordCount(List<SqlqueryCondition> wheres)
        {
            // Always counts in the database, whatever the cache setting, so the conditions apply
            // to the stored rows.
            SelectHelper helper = new SelectHelper();
            return helper.GetRecordCount<DataModel.MenuInfo>(wheres, false);   
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        /// <param name="expression">Lambda表达式</param>
        /// <returns>记录总数</returns>
        public int GetRecordCount(Expression<Func<DataModel.MenuInfo, bool>> expression)
        {
            // Builds a SubSonic Select over the entity table with the given predicate and counts
            // in the database.
            return new Select().From<DataModel.MenuInfo>().Where(expression).GetRecordCount();
        }

		/// <summary>
		/// 搜索
		/// </summary>
		/// <param name="expression">条件</param>
		/// <returns>查询结果</returns>
        public IList<MenuInfo> Find(Expression<Func<MenuInfo, bool>> expression)
		{
			// Filters the cached list in memory; no match returns null rather than an empty list,
			// so callers must test for null.
			IList<MenuInfo> list = GetList();
			if (list == null)
            {
                return null;
            }

            var query = list.AsQueryable().Where(expression);
			if(!query.Any())
			{
				return null;
			}
            
			return query.ToList();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		/// <param name="id">主键，Id</param>
		/// <returns>是否存在</returns>
		public bool Exist(int id)
		{
			// Ids of zero or below return false without any lookup.
			if(id <= 0) return false;

			if (CommonBll.IsUseCache())
            {
				// With caching on, the check runs against the cached list, otherwise against the
				// database.
				return Exist(x => x.Id == id);
			}

			return Solution.DataAccess.DataModel.MenuInfo.Exists(x => x.Id == id);   
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		/// <param name="expression">条件</param>
		/// <returns>是否存在</returns>
		public bool Exist(Expression<Func<MenuInfo, bool>> expression)
		{
			// An unavailable list gives false, so a failed load reads the same as not found.
			IList<MenuInfo> list = GetList();
			if (list == null) return false;


			return list.AsQueryable().Any(expression);
		}
		
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="norepeat">去重</param>
        /// <param name="top">前几条</param>
        /// <param name="columns">列集合</param>
		/// <param name="pageIndex">当前页索引</param>
		/// <param name="pageSize">每页多少条记录</param>
		/// <param name="wheres">条件</param>
		/// <param name="sorts">排序</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(bool norepeat = false, int top = 0, List<string> columns = null, int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null, List<string> sorts = null)
        {
            try
            {
                // Always queries the database through SelectHelper, passing the paging, column and
                // sorting arguments through unchanged; errors are logged and return null.
                SelectHelper helper = new SelectHelper();
                return helper.SelectDataTable<DataModel.MenuInfo>(norepeat, top, columns, pageIndex, pageSize, wheres, sorts);                
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("获取" + DataModel.MenuInfoTable.TableName + "表记录时出现异常", ex);
                return null;
            }
        }

        /// <summary>
        /// 绑定表格
        /// </summary>
        /// <param name="grid">Grid</param>
        /// <param name="pageIndex">当前页索引</param>
        /// <param name="pageSize">每页多少条记录</param>
		/// <param name="wheres">条件</param>
		/// <param name="sorts">排序</param>
        public void BindGrid(Grid grid, int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null, List<string> sorts = null)
        {
            // Elapsed time is measured around the work and stored in the session in seconds, e.g.
            // 1234 ms is written as 1.234; HttpContext.Current and its session must exist.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            try
            {
                // The total is counted first for the pager; when it is 0 the rows are cleared and
                // the method returns from inside the try, so the timing below is not written to
                // the session.
                grid.RecordCount = GetRecordCount(wheres);
                if (grid.RecordCount == 0)
                {
                    grid.Rows.Clear();
                    return;
                }
                // Only the requested page is fetched, using the same conditions as the count plus
                // the sorts.
                grid.DataSource = GetDataTable(false, 0, null, pageIndex, pageSize, wheres, sorts);
                grid.DataBind();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the page carries on after a failed bind.
                CommonBll.WriteLog("获取用户操作日志表记录时出现异常", ex);
            }

            sw.Stop();
            System.Web.HttpContext.Current.Session["SpendingTime"] = (sw.ElapsedMilliseconds / 1000.0).ToString();
        }

        /// <summary>
        /// 绑定表格(树)
        /// </summary>
        /// <param name="grid">Grid</param>
		/// <param name="parentValue">父对象Value值</param>
		/// <param name="wheres">条件</param>
        /// <param name="sorts">排序</param>
		/// <param name="parentId">父对象字段</param>
        public void BindGrid(Grid grid, int parentValue, List<SqlqueryCondition> wheres = null, List<string> sorts = null, string parentId = "ParentId")
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            try
            {
                // The whole filtered table is read with no paging and passed to DataTableTidyUp
                // with the Id column, the parent column name and parentValue; its result becomes
                // the data source.
                var dt = GetDataTable(false, 0, null, 0, 0, wheres, sorts);
                grid.DataSource = dt.DataTableTidyUp("Id", parentId, parentValue);

                grid.DataBind();
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("绑定表格时出现异常", ex);
            }

            sw.Stop();
            System.Web.HttpContext.Current.Session["SpendingTime"] = (sw.ElapsedMilliseconds / 1000.0).ToString();
        }

		/// <summary>
		/// 绑定表格(树)
		/// </summary>
		/// <param name="grid">Grid</param>
		/// <param name="parentValue">父对象Value值</param>
		/// <param name="sorts">排序</param>
		/// <param name="parentId">父对象字段</param>
		public void BindGrid(Grid grid, int parentValue, List<string> sorts = null, string parentId = "ParentId")
		{
			// Forwards to the tree binder with no conditions.
			BindGrid(grid, parentValue, null, sorts, parentId);
		}

		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="page">当前页</param>
        /// <param name="model">Solution.DataAccess.DataModel.MenuInfo</param>
        public void Save(System.Web.UI.Page page, Solution.DataAccess.DataModel.MenuInfo model, bool isCache = true)
        {
            try
            {
                // The insert or edit choice is read from Id before model.Save() runs, while the Id
                // printed in the log is read after it.
                bool isAdd = model.Id == 0;
                model.Save();

                // The saved entity replaces any cached entry with the same Id.
                if (CommonBll.IsUseCache() && isCache)
                {
                    SetModelForCache(model);
                }

                UseLogBll.GetInstence().Save(page, "{0}" + (isAdd ? "添加" : "编辑") + "MenuInfo记录成功，ID为【" + model.Id + "】");               
            }
            catch (Exception ex)
            {
                string msg = "执行MenuInfoBll.Save()函数出错！";
                CommonBll.WriteLog(msg, ex);
                // Unlike the read methods, failures here are logged and then rethrown to the page.
                throw;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="page">当前页</param>
		/// <param name="id">主键，Id</param>
		public void Delete(System.Web.UI.Page page, int id)
		{ 			                
            // Deletes in the database first, then removes the matching cached entry, then logs.
            string strSql = string.Format("delete from {0} where {1} = {2}", DataModel.MenuInfoTable.TableName, DataModel.MenuInfoTable.Id, id);                
            DeleteHelper helper = new DeleteHelper();
            helper.Delete(strSql);

			if(CommonBll.IsUseCache())
            {
				DelCache(id);
			}
			
            UseLogBll.GetInstence().Save(page, "{0}" + "删除了MenuInfo表id为【" + id + "】的记录！");  
		}

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="page">当前页</param>
		/// <param name="id">主键，Id集合</param>
		public void Delete(System.Web.UI.Page page, int[] id)
		{
			if(id == null || id.Length == 0) return;

			// The ids are joined into one IN list, e.g. {3, 7} becomes 3,7 and the statement
			// deletes rows whose Id is in (3,7); a null or empty array returns before any SQL.
			string primaryKeyIds = String.Join(",", id);
            string strSql = string.Format("delete from {0} where {1} in ({2})", DataModel.MenuInfoTable.TableName, DataModel.MenuInfoTable.Id, primaryKeyIds);
            
            DeleteHelper helper = new DeleteHelper();
            helper.Delete(strSql);

			if(CommonBll.IsUseCache())
            {
				// Cached entries are removed one id at a time through the IEnumerable overload.
				DelCache(id.ToList());
			}
			
            UseLogBll.GetInstence().Save(page, "{0}" + "删除了MenuInfo表id为【" + primaryKeyIds + "】的记录！"); 
		}


		/// <summary>
		/// 删除
		/// </summary>
        /// <param name="page">当前页</param>
		/// <param name="expression">条件</param>
		public void Delete(System.Web.UI.Page page, Expression<Func<Solution.DataAccess.DataModel.MenuInfo, bool>> expression)
		{
            // Which rows the expression removed is not known here, so the whole cache is dropped
            // and rebuilt instead of being patched.
            Solution.DataAccess.DataModel.MenuInfo.Delete(expression);

			if(CommonBll.IsUseCache())
            {
                //移除所有缓存
                DelAllCache();
                //更新记录集缓存
                GetList();
			}
			
            UseLogBll.GetInstence().Save(page, "{0}" + "删除了MenuInfo表记录！"); 
		}
		 
		/// <summary>
		/// 更新排序
		/// </summary>
		/// <param name="page">当前页</param>
		/// <param name="grid1">Grid</param>
		/// <param name="tbxSortId">排序隐藏字段(存Grid行ID)</param>
		/// <param name="sortIdName">排序字段名</param>
		/// <returns>是否成功</returns>
		public bool UpdateSort(System.Web.UI.Page page, FineUI.Grid grid1, string tbxSortId, string sortIdName = "SortId")
        {
			// CommonBll.UpdateSort does the database work; only when it reports success is the
			// cache rebuilt and the change logged, while false leaves cache and log untouched.
			if (CommonBll.UpdateSort(page, grid1, tbxSortId, Solution.DataAccess.DataModel.MenuInfoTable.TableName, sortIdName, Solution.DataAccess.DataModel.MenuInfoTable.Id))
            {
                if (CommonBll.IsUseCache())
                {
                    //移除所有缓存
                    DelAllCache();
                    //更新记录集缓存
                    GetList();
                }

                UseLogBll.GetInstence().Save(page, "{0}" + "更新了MenuInfo表排序！"); 
				return true;
			}

			return false;
		}

        /// <summary>
        /// 自动排序
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="strWhere">where</param>
        /// <param name="isExistsMoreLv">是否有多级，为 true 则PID字段必须，部分表无PID字段</param>
        /// <param name="pid">根目录pid值</param>
        /// <param name="fieldName">排序字段名称</param>
        /// <param name="fieldParentId">父id字段名称</param>
        /// <returns>是否成功</returns>
        public bool UpdateAutoSort(System.Web.UI.Page page, string strWhere = "", bool isExistsMoreLv = false, int pid = 0, string fieldName = "SortId", string fieldParentId = Solution.DataAccess.DataModel.MenuInfoTable.ParentId)
        {
			// Same pattern as UpdateSort: the renumbering runs in CommonBll.AutoSort, then the
			// cache is rebuilt and the action logged only on success.
			if (CommonBll.AutoSort(Solution.DataAccess.DataModel.MenuInfoTable.Id, Solution.DataAccess.DataModel.MenuInfoTable.TableName, strWhere, isExistsMoreLv, pid, fieldName, fieldParentId))
            {
                if (CommonBll.IsUseCache())
                {
                    //移除所有缓存
                    DelAllCache();
                    //更新记录集缓存
                    GetList();
                }

                UseLogBll.GetInstence().Save(page, "{0}" + "对MenuInfo表进行了自动排序操作！"); 
				return true;
            }

			return false;
        }

		#region 获取列的值
		/// <summary>
        /// 获取指定记录中指定列的值
		/// </summary>
		/// <param name="id">主键</param>
		/// <param name="colName">列的名称</param>
		/// <param name="isCache">是否使用Redis缓存服务器中的数据</param>
        /// <returns>指定列的值</returns>
        public object GetFieldValue(int id, string colName, bool isCache = true)
		{
			// Passing null as the condition column makes the next overload look up by primary key.
			return GetFieldValue(colName, null, id, isCache);
		}

		/// <summary>
		/// 获取指定记录中指定列的值
		/// </summary>
        /// <param name="colName">要返回的列名称</param>
        /// <param name="conditionColName">条件的列名称，为null则是主键</param>
        /// <param name="value">满足此条件才进行赋值，不设置则全部赋值</param>
        /// <param name="isCache">是否使用Redis缓存服务器中的数据</param>
		/// <returns>指定列的值</returns>
        public object GetFieldValue(string colName, string conditionColName, object value, bool isCache = true)
		{
            // An empty condition column defaults to Id.
            if (string.IsNullOrEmpty(conditionColName)) conditionColName = Solution.DataAccess.DataModel.MenuInfoTable.Id;
            if (isCache)
            {
                if (CommonBll.IsUseCache())
                {
                    // For Id the value first goes through ConvertHelper.Cint0, since the Id branch
                    // of GetModelForCache unboxes with (int); other columns pass the value
                    // unchanged and must match that method's casts.
                    MenuInfo model = GetModelForCache(conditionColName, conditionColName == Solution.DataAccess.DataModel.MenuInfoTable.Id ? ConvertHelper.Cint0(value) : value);
                    return GetFieldValue(model, colName);
                }

                // Cache requested but disabled: recurse with isCache false to take the database
                // path.
                return GetFieldValue(colName, conditionColName, value, false);
            }

			// Database path: a single AND equality condition on the condition column, then one
			// column value is read by SelectHelper.
			List<SqlqueryCondition> wheres = new List<SqlqueryCondition>();
			wheres.Add(new SqlqueryCondition(ConstraintType.And, conditionColName, Comparison.Equals, value));
			return GetFieldValue(colName, wheres);
		}

		/// <summary>
		/// 获取数据组中指定列的值
		/// </summary>
		/// <param name="colName">列的名称</param>
        /// <param name="expression">满足此条件才进行赋值</param>
		/// <returns>指定列的值</returns>
		public object GetFieldValue(string colName, Expression<Func<Solution.DataAccess.Model.MenuInfo, bool>> expression)
		{
			// Reads from the cached list only, with no database fallback; a null expression reads
			// the first cached entry.
			return GetFieldValue(GetModelForCache(expression), colName);
		}

		/// <summary>
		/// 获取指定条件下某列的值
		/// </summary>
		/// <param name="colName">列的名称</param>
        /// <param name="wheres">满足此条件才进行赋值</param>
		/// <returns>指定列的值</returns>
        public object GetFieldValue(string colName, string wheres)
		{  
            try
            {
                // Loads the full table with GetDataTable's defaults and hands it, with the wheres
                // string and the column name, to DataTable_Find_Value; any exception is logged and
                // returns null.
                return GetDataTable().DataTable_Find_Value(wheres, colName);   
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("查询数据出现异常", ex);
                return null;
            }
		}

		/// <summary>
		/// 获取指定条件下某列的值
		/// </summary>
		/// <param name="colName">列的名称</param>
		/// <param name="wheres">满足此条件才进行赋值</param>
		/// <returns>指定列的值</returns>
		public object GetFieldValue(string colName, List<SqlqueryCondition> wheres)
		{  
            // Always reads from the database, regardless of caching.
            SelectHelper helper = new SelectHelper();
            return helper.GetColumnsValue<Solution.DataAccess.DataModel.MenuInfo>(colName, wheres);
		}

        /// <summary>
        /// 获取指定记录中指定列的值
        /// </summary>
        /// <param name="model">Solution.DataAccess.Model.MenuInfo</param>
        /// <param name="colName">合法的列标题</param>
		/// <returns>指定列的值</returns>
        private object GetFieldValue(MenuInfo model, string colName)
        {
            // Returns the boxed column value; a null model, an empty column name or an unknown one
            // all give null, so null cannot tell a missing record from a bad column.
            if (model == null || string.IsNullOrEmpty(colName)) return null;

            switch (colName)
			{
				case DataModel.MenuInfoTable.Id:
					return model.Id;
				case DataModel.MenuInfoTable.Name:
					return model.Name;
				case DataModel.MenuInfoTable.Url:
					return model.Url;
				case DataModel.MenuInfoTable.ParentId:
					return model.ParentId;
				case DataModel.MenuInfoTable.Sort:
					return model.Sort;
				case DataModel.MenuInfoTable.Depth:
					return model.Depth;
				case DataModel.MenuInfoTable.IsDisplay:
					return model.IsDisplay;
				case DataModel.MenuInfoTable.IsMenu:
					return model.IsMenu;
            }
            return null;
        }
		#endregion

		#region 更新列的值

        /// <summary>
        /// 更新指定列的值
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="dic">列，值中括号之间的字符为表的字段</param>
        /// <param name="wheres">WHERE语句条件</param>
        /// <param name="content">记录内容</param>
        /// <param name="isCache">是否使用Redis缓存服务器中的数据</param>
        public void UpdateValue(System.Web.UI.Page page, Dictionary<string, object> dic, List<SqlqueryCondition> wheres = null, string content = "", bool isCache = true)
        {
            // The database is updated first; the cache is then dropped and rebuilt only when
            // isCache is true and caching is on.
            UpdateHelper helper = new UpdateHelper();
            helper.Update<DataModel.MenuInfo>(dic, wheres);

            if (isCache && CommonBll.IsUseCache())
            {
                //移除所有缓存
                DelAllCache();
                //更新记录集缓存
                GetList();
            }

            //记录日志
            if (string.IsNullOrEmpty(content))
            {
                // An empty content string logs a default message naming the table; otherwise the
                // caller's text is logged as given.
                UseLogBll.GetInstence().Save(page, content == "" ? "{0}" + "修改了" + DataModel.MenuInfoTable.TableName + "表记录。" : content);
            }
            else
            {
                UseLogBll.GetInstence().Save(page, content);
            }
        }

		/// <summary>
		/// 更新指定记录的字段的值
		/// </summary>
		/// <param name="page">当前页</param>
		/// <param name="id">指定的记录</param>
		/// <param name="dic">将要更新的List</param>
		/// <param name="content">记录内容</param>
		/// <param name="isCache">是否使用Redis缓存服务器中的数据</param>
        public void UpdateValue(System.Web.UI.Page page, int id, Dictionary<string, object> dic, string content = "", bool isCache = true)
		{
			// An empty content is replaced with a default message naming the table and the id,
			// e.g. for id 5 it names Id 5.
			content = content == "" ? "{0}" + "修改了" + Solution.DataAccess.DataModel.MenuInfoTable.TableName + "表主键Id值为" + id + "的记录。" : content;

			List<SqlqueryCondition> wheres = null;
            // Only a positive id produces a WHERE condition; for 0 or below, wheres stays null and
            // is passed on as null.
            if (id > 0)
            {
                wheres = new List<SqlqueryCondition>();
                wheres.Add(new SqlqueryCondition(ConstraintType.And, DataModel.MenuInfoTable.Id, Comparison.Equals, id));
            }

            // The cached copy is patched before the database update: the model is fetched (from
            // the cache or, on a miss, the database), the new values are applied and the entry is
            // replaced; if no model is found, the whole cache is dropped.
            if (isCache && CommonBll.IsUseCache())
            {
                MenuInfo model = GetModelForCache(id);
                SetModelValue(model, dic);
                if (model != null) SetModelForCache(model); else DelAllCache();
            }

			// isCache is passed as false so the general overload does not drop and rebuild the
			// cache that was just patched.
			UpdateValue(page, dic, wheres, content, false);
		}

		/// <summary>
		/// 更新指定记录的字段的值
		/// </summary>
		/// <param name="page">当前页</param>
		/// <param name="id">指定的记录</param>
		/// <param name="columnName">字段名</param>
		/// <param name="columnValue">将指定的字段的更新为该值</param>
		/// <param name="content">记录内容</param>
		/// <param name="isCache">是否使用Redis缓存服务器中的数据</param>
        public void UpdateValue(System.Web.UI.Page page, int id, string columnName, object columnValue, string content = "", bool isCache = true)
		{
			// Default message example: id 5, column Sort, value 3 gives a text naming Id 5 and
			// saying Sort was changed to 3.
			content = content == ""
					 ? "{0}" + "修改了" + DataModel.MenuInfoTable.TableName + "表主键Id值为" + id + "的记录，将" + columnName + "字段值修改为" + columnValue
					 : content;

            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The single column is wrapped in a dictionary so the dictionary overload does the
            // cache patch and the update.
            dic.Add(columnName, columnValue);
			UpdateValue(page, id, dic, content, isCache);
		}

		/// <summary>
		/// 更新指定记录的字段的值
		/// </summary>
		/// <param name="page">当前页</param>
		/// <param name="id">指定的记录</param>
		/// <param name="columnName1">字段1</param>
		/// <param name="columnValue1">将指定的字段1的更新为该值</param>
		/// <param name="columnName2">字段2</param>
		/// <param name="columnValue2">将指定的字段2的更新为该值</param>
		/// <param name="content">记录内容</param>
		/// <param name="isCache">是否使用Redis缓存服务器中的数据</param>
        public void UpdateValue(System.Web.UI.Page page, int id, string columnName1, object columnValue1, string columnName2, object columnValue2, string content = "", bool isCache = true)
		{
			content = content == ""
					 ? "{0}" + "修改了" + DataModel.MenuInfoTable.TableName + "表主键Id值为" + id + "的记录，将" + columnName1 + "字段值修改为" + columnValue1 + "，" + columnName2 + "字段值修改为" + columnValue2
					 : content;

            Dictionary<string, object> dic = new Dictionary<string, object>();
			// Dictionary.Add throws ArgumentException if both column names are the same.
			dic.Add(columnName1, columnValue1);
            dic.Add(columnName2, columnValue2);
			UpdateValue(page, id, dic, content, isCache);
		}
		#endregion 

		/// <summary>
		/// 获取记录操作名
		/// </summary>
		/// <param name="page">当前页</param>
		/// <param name="pkValue">主键值</param>
		/// <param name="isCache">是否使用Redis缓存服务器中的数据</param>
		/// <returns>操作人</returns>
		public string GetName(System.Web.UI.Page page, int pkValue, bool isCache = true)
		{
			// The cached lookup falls back to the database on a miss through GetModelForCache; a
			// missing record gives an empty string, not null.
			if (isCache && CommonBll.IsUseCache())
			{
				MenuInfo model = GetModelForCache(pkValue);
                return model == null ? "" : model.Name;
			}

            // Direct database lookup by primary key when the cache is off or not requested.
            var model2 = Solution.DataAccess.DataModel.MenuInfo.SingleOrDefault(x => x.Id == pkValue);
            return model2 == null ? "" : model2.Name;
		}

		#region 获取指定字段的值（set查询条件，get数据）
		/// <summary>
		/// 更新IsDisplay
		/// </summary>
		/// <param name="page">当前页</param>
		/// <param name="pkValue">主键值</param>
		/// <param name="updateValue">更新的值</param>
		/// <param name="isCache">是否使用Redis缓存服务器中的数据</param>
        public void UpdateIsDisplay(System.Web.UI.Page page, int pkValue, int updateValue, bool isCache = true)
		{
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The int value is stored as is; in the cached path SetModelValue passes it through
            // Ctinyint, and the database update receives the int.
            dic[DataModel.MenuInfoTable.IsDisplay] = updateValue;

			UpdateValue(page, pkValue, dic, "{0}" + "更新了" + DataModel.MenuInfoTable.TableName + "表id为【" + pkValue + "】的记录，更新内容为将IsDisplay字段值修改为" + updateValue, isCache);
		}		

		/// <summary>
		/// 更新IsMenu
		/// </summary>
		/// <param name="page">当前页</param>
		/// <param name="pkValue">主键值</param>
		/// <param name="updateValue">更新的值</param>
		/// <param name="isCache">是否使用Redis缓存服务器中的数据</param>
        public void UpdateIsMenu(System.Web.UI.Page page, int pkValue, int updateValue, bool isCache = true)
		{
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Same flow as UpdateIsDisplay, applied to the IsMenu column.
            dic[DataModel.MenuInfoTable.IsMenu] = updateValue;

			UpdateValue(page, pkValue, dic, "{0}" + "更新了" + DataModel.MenuInfoTable.TableName + "表id为【" + pkValue + "】的记录，更新内容为将IsMenu字段值修改为" + updateValue, isCache);
		}		

        #endregion
	}
}
