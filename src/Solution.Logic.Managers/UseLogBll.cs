/*
 * Provides the business layer for the UseLog table. It reads rows through the data models, keeps
 * an in-memory list of them in cache, and inserts, deletes and updates rows while keeping that
 * list in step. Most reads go through GetList, which, when caching is on, returns the cached list
 * and rebuilds it from the database on a miss or after CheckCacheIsExpired reports the stored
 * date. Write paths either patch the cached list (SetModelForCache, DelCache) or call DelAllCache
 * followed by GetList to reload it. Transform copies columns between the DataModel type used for
 * persistence and the Model type kept in cache, and write methods record an entry through
 * Save(page, string), which inserts a new UseLog row for the current session and request path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using DotNet.Utilities;
using Solution.DataAccess.DbHelper;
using SubSonic.Query;
using DbHelper = Solution.DataAccess.DbHelper;

namespace Solution.Logic.Managers
{
	/// <summary>
	/// UseLog Manager class
	/// </summary>
	public class UseLogBll : LogicBase
	{
		#region Constructor and Property members

		/// <summary>
		/// Cache key for the list of Model rows that GetList stores and returns.
		/// </summary>
		private const string const_CacheKey = "Cache_UseLog";
		/// <summary>
		/// Cache key for the time the list was loaded; GetList passes it to CheckCacheIsExpired and
		/// writes DateTime.Now under it after each reload.
		/// </summary>
		private const string const_CacheKey_Date = "Cache_UseLog_Date";

		/// <summary>
		/// Shared instance, null until GetInstence is first called.
		/// </summary>
		private static UseLogBll _UseLogBll = null;

		/// <summary>
		/// Returns the shared instance, creating it on the first call; the save, delete and update
		/// methods write their log entries through it rather than through this.
		/// </summary>
		public static UseLogBll GetInstence()
		{
			if (_UseLogBll == null)
			{
				_UseLogBll = new UseLogBll();
			}
			return _UseLogBll;
		}

        /// <summary>
        /// 默认构造器
        /// </summary>
		public UseLogBll()
		{
		}

		#endregion

		#region GetList

        /// <summary>
        /// 清空所有缓存信息
        /// </summary>
        private void DelAllCache()
        {
            //清空静态缓存
            DotNet.Utilities.CacheHelper.RemoveOneCache(const_CacheKey);
            // Both static entries are removed together, so the next GetList sees a miss and
            // reloads from the database instead of keeping a list paired with a stale date.
            DotNet.Utilities.CacheHelper.RemoveOneCache(const_CacheKey_Date);

            //清空List缓存
            CommonBll.RemoveCache(const_CacheKey);

            //清空Redis缓存
            DelCache();
        }

        /// <summary>
		/// 获得数据列表
        /// 优先从缓存中获取数据
		/// </summary>
		public IList<Solution.DataAccess.Model.UseLog> GetList(bool isCache = true)
		{
			// Any exception while checking, reading or loading is logged and turned into a null
			// result, so callers must handle null as well as an empty list.
			try
			{
                // The cache branch runs only when caching is enabled globally and the caller did
                // not pass isCache false; the recursive call below passes false to reach the
                // database branch.
                if (CommonBll.IsUseCache() && isCache)
                {
                    //静态缓存队列检查
                    if (CommonBll.CheckCacheIsExpired(const_CacheKey_Date))
                    {
                        //如果数据库中数据已经更新过，则清空所有缓存
                        DelAllCache();
                    }

                    //轮询机制，优先从静态缓存中取数据，如果静态缓存中没有命中，则从redis中取一次，给静态缓存赋值
                    var obj = DotNet.Utilities.CacheHelper.GetCache(const_CacheKey);
                    // On a miss, GetList(false) loads from the database, and the result and the
                    // current time are cached before that same list is returned.
                    if (obj == null)
                    {
                        IList<Solution.DataAccess.Model.UseLog> list = GetList(false);
                        DotNet.Utilities.CacheHelper.SetCache(const_CacheKey, list);
                        DotNet.Utilities.CacheHelper.SetCache(const_CacheKey_Date, DateTime.Now);
                        return list;
                    }
                    else
                    {
                        // A hit is cast back to the list type; an object of another type under
                        // this key would throw and be logged by the catch below.
                        return (IList<Solution.DataAccess.Model.UseLog>)obj;
                    }
                }

                // Database branch: GetExpression from the base class supplies an optional filter,
                // and without one every row is loaded.
                IList<Solution.DataAccess.Model.UseLog> listData = null;
                var expression = GetExpression<Solution.DataAccess.DataModel.UseLog>();
                if (expression == null)
                {
                    var all = Solution.DataAccess.DataModel.UseLog.All();
                    // All() is materialized with ToList before Transform converts each DataModel
                    // row into a new Model.
                    listData = all == null ? null : Transform(all.ToList());
                }
                else
                {
                    var list = DataAccess.DataModel.UseLog.Find(expression);
                    listData = list == null ? null : Transform(list);
                }
                return listData;
			}
			catch (Exception exp)
			{
				CommonBll.WriteLog("从IIS缓存中获取UseLog表记录时出现异常", exp);
				return null;
			}
		}

		#endregion

		#region List

		/// <summary>
		/// 根据主键Id查询UseLog对应的记录信息
		/// </summary>
		/// <param name="id">主键Id</param>
		public Solution.DataAccess.Model.UseLog GetModel(long id, bool isCache = true)
		{
            // With caching on, the row is looked up in the cached list; SingleOrDefault throws if
            // two cached items share the Id, and nothing here catches it.
            if (CommonBll.IsUseCache() && isCache)
            {
                var list = GetList();
                if (list == null)
                {
                    return null;
                }
                else
                {
                    return list.SingleOrDefault(x => x.Id == id);
                }
            }
            else
            {
                // Otherwise the database is queried directly and the row converted; a missing row
                // gives null.
                var model = DataAccess.DataModel.UseLog.SingleOrDefault(x => x.Id == id);
                if (model == null)
                {
                    return null;
                }
                else
                {
                    return Transform(model);
                }
            }
        }

		/// <summary>
		/// 根据主键Id查询UseLog对应的记录信息
		/// </summary>
		/// <param name="id">主键Id</param>
		public Solution.DataAccess.Model.UseLog GetModelForCache(long id)
		{
			// Looks in the cached list first and falls back to a single database read; a row found
			// in the database is returned but not added to the cache.
			try
			{
				// The lambda binds to the expression overload typed on Model, which searches
				// GetList only and reads nothing from the database.
				Solution.DataAccess.Model.UseLog model = GetModelForCache(x => x.Id == id);
                if (model == null)
                {
                    Solution.DataAccess.DataModel.UseLog dataModel = DataAccess.DataModel.UseLog.SingleOrDefault(x => x.Id == id);
                    if (dataModel == null)
                    {
                        return null;
                    }
                    model = Transform(dataModel);
                    return model;
                }
                return model;
			}
			catch (Exception exp)
			{
				CommonBll.WriteLog("从Redis缓存中获取UseLog表记录时出现异常", exp);
				return null;
			}
		}

		/// <summary>
		/// 根据指定条件查询UseLog对应的记录信息
		/// </summary>
		/// <param name="conditionColName">条件列名</param>
		/// <param name="value">值，注意：为了保证缓存更新的精准性，请尽可能使用主键</param>
		public Solution.DataAccess.Model.UseLog GetModelForCache(string conditionColName, object value)
		{
			// Errors from the casts below, from a null list, or from a database match of more than
			// one row are all caught, logged and turned into null.
			try
			{
				IList<Solution.DataAccess.Model.UseLog> list = GetList();
				Solution.DataAccess.Model.UseLog model = null;
				Expression<Func<Solution.DataAccess.DataModel.UseLog, bool>> expression = null;
				// Each case searches the cached list and also prepares the matching DataModel
				// expression for the fallback query; value must be boxed as exactly the type its
				// case unboxes, so a boxed long for Id fails the (int) cast.
				switch (conditionColName)
				{
					// Id uses SingleOrDefault, so two cached items with the same Id throw; every
					// other column takes the first match.
					case "Id":
						model = list.SingleOrDefault(x => x.Id == (int)value);
						expression = x => x.Id == (int)value;
						break;
					case "AddDate":
						model = list.FirstOrDefault(x => x.AddDate == (DateTime)value);
						expression = x => x.AddDate == (DateTime)value;
						break;
					case "Manager_Id":
						model = list.FirstOrDefault(x => x.Manager_Id == (int)value);
						expression = x => x.Manager_Id == (int)value;
						break;
					case "Manager_CName":
						model = list.FirstOrDefault(x => x.Manager_CName == (string)value);
						expression = x => x.Manager_CName == (string)value;
						break;
					case "Ip":
						model = list.FirstOrDefault(x => x.Ip == (string)value);
						expression = x => x.Ip == (string)value;
						break;
					case "MenuInfo_Id":
						model = list.FirstOrDefault(x => x.MenuInfo_Id == (int)value);
						expression = x => x.MenuInfo_Id == (int)value;
						break;
					case "MenuInfo_Name":
						model = list.FirstOrDefault(x => x.MenuInfo_Name == (string)value);
						expression = x => x.MenuInfo_Name == (string)value;
						break;
					case "Notes":
						model = list.FirstOrDefault(x => x.Notes == (string)value);
						expression = x => x.Notes == (string)value;
						break;
					// An unrecognised column name returns null without any database read.
					default:
						return null;
				}
                if (model == null)
                {
                    // The fallback also uses SingleOrDefault, so a non-key column matching several
                    // rows throws and the catch returns null even though rows exist.
                    DataAccess.DataModel.UseLog dataModel = DataAccess.DataModel.UseLog.SingleOrDefault(expression);
                    if (dataModel == null)
                    {
                        return null;
                    }
                    model = Transform(dataModel);
                    return model;
                }
                return model;
			}
			catch (Exception exp)
			{
				CommonBll.WriteLog("从Redis缓存中获取UseLog表记录时出现异常", exp);
				return null;
			}
		}

		/// <summary>
		/// 根据lambda表达式查询UseLog对应的记录信息
		/// </summary>
		/// <param name="expression">lambda表达式</param>
		public Solution.DataAccess.Model.UseLog GetModelForCache(Expression<Func<Solution.DataAccess.Model.UseLog, bool>> expression)
		{
			// Searches only the cached list: a null expression returns its first item, a null list
			// returns null, and exceptions are not caught here.
			IList<Solution.DataAccess.Model.UseLog> list = GetList();
            if (expression == null)
            {
                return list == null ? null : list.FirstOrDefault();
            }
			// AsQueryable lets the expression tree run against the in-memory list.
			return list == null ? null : list.AsQueryable().FirstOrDefault(expression);
		}

		#endregion

		#region SetModelForCache

		/// <summary>
		/// 将Model实体添加到redis缓存中
		/// </summary>
		/// <param name="model">UseLog实体类</param>
		public void SetModelForCache(Solution.DataAccess.Model.UseLog model)
		{
			// Requires GetList to return a list; the change is made on that list object and no
			// SetCache call follows.
			IList<Solution.DataAccess.Model.UseLog> list = GetList();
			// Removing any item with the same Id before adding keeps Ids unique in the list, which
			// GetModel and DelCache(long) need because they use SingleOrDefault.
			DelCache(model.Id);
			list.Add(model);
		}

        /// <summary>
        /// 将DataModel实体添加到redis缓存中
        /// </summary>
		/// <param name="model">UseLog实体类</param>
        public void SetModelForCache(Solution.DataAccess.DataModel.UseLog model)
        {
            // Transform builds a new Model, so the cached item is a separate object from the
            // DataModel passed in.
            SetModelForCache(Transform(model));
        }

		#endregion

		#region DelCache

		/// <summary>
		/// 将指定Model从缓存中删除
		/// </summary>
		/// <param name="id">UseLog主键Id</param>
		public bool DelCache(long id)
		{
			// Returns true only when an item with this Id was found and removed; a null list or no
			// match gives false.
			IList<Solution.DataAccess.Model.UseLog> list = GetList();
			if (list == null)
			{
				return false;
			}
			Solution.DataAccess.Model.UseLog model = list.SingleOrDefault(x => x.Id == id);
			return model == null ? false : list.Remove(model);
		}

		/// <summary>
		/// 将指定Model集合从缓存中删除
		/// </summary>
		/// <param name="ids">UseLog主键Id</param>
		public void DelCache(System.Collections.IEnumerable ids)
		{
			foreach (var id in ids)
			{
				// Each element is unboxed as int and widened to long; elements of any other type,
				// such as boxed longs, throw InvalidCastException.
				DelCache((int)id);
			}
		}

		/// <summary>
		/// 将指定条件的Model集合从缓存中删除
		/// </summary>
		/// <param name="expression">lambda表达式</param>
		public void DelCache(Expression<Func<Solution.DataAccess.Model.UseLog, bool>> expression)
		{
			IList<Solution.DataAccess.Model.UseLog> list = GetList();
			// Nothing to remove from a null or empty list.
			if (list == null || list.Count == 0)
			{
                return;
			}
            // A null expression clears every cache entry instead of filtering.
            if (expression == null)
            {
                DelAllCache();
                return;
            }
			var removeList = list.AsQueryable().Where(expression);
			// The matches are copied with ToList first, because removing from the list while the
			// lazy Where is still enumerating it would throw.
			foreach (var item in removeList.ToList())
			{
				list.Remove(item);
			}
		}

        #endregion

        #region Model Transform

        /// <summary>
		/// 转换实体类型
		/// </summary>
		public Solution.DataAccess.Model.UseLog Transform(Solution.DataAccess.DataModel.UseLog model)
		{
			// Copies each column into a new Model; a null source maps to null.
			if (model == null)
				return null;
			return new Solution.DataAccess.Model.UseLog
			{
Id=model.Id,
AddDate=model.AddDate,
Manager_Id=model.Manager_Id,
Manager_CName=model.Manager_CName,
Ip=model.Ip,
MenuInfo_Id=model.MenuInfo_Id,
MenuInfo_Name=model.MenuInfo_Name,
Notes=model.Notes,
			};
		}

		/// <summary>
		/// 转换实体类型
		/// </summary>
		public IList<Solution.DataAccess.Model.UseLog> Transform(IList<DataAccess.DataModel.UseLog> sourceList)
		{
			List<Solution.DataAccess.Model.UseLog> list = new List<Solution.DataAccess.Model.UseLog>();
            // Each element goes through the single-item Transform, so null elements become null
            // entries, while a null sourceList throws.
            sourceList.ToList().ForEach(r => list.Add(Transform(r)));
			return list;
		}

		
		/// <summary>
		/// 转换实体类型
		/// </summary>
		public Solution.DataAccess.DataModel.UseLog Transform(Solution.DataAccess.Model.UseLog model)
		{
			// Builds a new DataModel from a Model, so the result shares no object with the cached
			// item.
			if (model == null)
				return null;
			return new Solution.DataAccess.DataModel.UseLog
			{
Id=model.Id,
AddDate=model.AddDate,
Manager_Id=model.Manager_Id,
Manager_CName=model.Manager_CName,
Ip=model.Ip,
MenuInfo_Id=model.MenuInfo_Id,
MenuInfo_Name=model.MenuInfo_Name,
Notes=model.Notes,
			};
		}
		/// <summary>
		/// 转换实体类型
		/// </summary>
		public IList<Solution.DataAccess.DataModel.UseLog> Transform(IList<Solution.DataAccess.Model.UseLog> sourceList)
		{
			List<Solution.DataAccess.DataModel.UseLog> list = new List<Solution.DataAccess.DataModel.UseLog>();
            // Same per-element conversion as above, in the other direction.
            sourceList.ToList().ForEach(r => list.Add(Transform(r)));
			return list;
		}

        #endregion

        #region Set Model Value

        /// <summary>
		/// 设置指定UseLog实体类的属性值
		/// </summary>
		/// <param name="model">UseLog实体类</param>
		/// <param name="dic">字段与值的字典集合</param>
		public void SetModelValue(Solution.DataAccess.Model.UseLog model, Dictionary<string, object> dic)
		{
			// Applies each dictionary entry through the single-column overload; a null model or
			// dictionary does nothing.
			if (model == null || dic == null)
				return;
			foreach (KeyValuePair<string, object> item in dic)
			{
				SetModelValue(model, item.Key, item.Value);
			}
		}

		/// <summary>
		/// 设置指定UseLog实体类的属性值
		/// </summary>
		/// <param name="model">UseLog实体类</param>
		/// <param name="colName">字段名</param>
		/// <param name="value">值</param>
		public void SetModelValue(Solution.DataAccess.Model.UseLog model, string colName, object value)
		{
			if (model == null || String.IsNullOrEmpty(colName))
				return;
			// Unknown column names are ignored; known ones unbox value to the property type, so a
			// boxed long for an int column, or a null for an int or DateTime column, throws.
			switch (colName)
			{
				case "Id":
					model.Id = (int)value;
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
				case "Ip":
					model.Ip = (string)value;
					break;
				case "MenuInfo_Id":
					model.MenuInfo_Id = (int)value;
					break;
				case "MenuInfo_Name":
					model.MenuInfo_Name = (string)value;
					break;
				case "Notes":
					model.Notes = (string)value;
					break;
				default:
					break;
			}
		}

		#endregion

		#region GetRecordCount

		/// <summary>
        /// 返回UseLog记录的总行数
        /// 优先从缓存中获取数据
		/// </summary>
		public int GetRecordCount()
		{
            // With caching on, the count is that of the cached list, which holds only rows
            // matching GetExpression when that filter is set, and 0 when the list is null.
            if (CommonBll.IsUseCache())
            {
                IList<Solution.DataAccess.Model.UseLog> list = GetList();
                return list == null ? 0 : list.Count;
            }

			// Without caching, the count comes from the database with no conditions.
			SelectHelper sh = new SelectHelper();
			return sh.GetRecordCount<DataAccess.DataModel.UseLog>(null);
		}

		/// <summary>
		/// 返回UseLog记录的总行数
		/// </summary>
		public int GetRecordCount(List<DbHelper.ConditionFun.SqlqueryCondition> wheres)
		{
			SelectHelper sh = new SelectHelper();
			return sh.GetRecordCount<DataAccess.DataModel.UseLog>(wheres);
		}

		/// <summary>
		/// 返回UseLog记录的总行数
		/// </summary>
		public int GetRecordCount(Expression<Func<DataAccess.DataModel.UseLog, bool>> expression)
		{
			// Counts through a SubSonic select built from the expression, bypassing the cache.
			return new Select().From<DataAccess.DataModel.UseLog>().Where(expression).GetRecordCount();
		}

		#endregion

		#region Find

		/// <summary>
		/// 根据lambda表达式查询UseLog对应的记录信息集合
		/// </summary>
		/// <param name="expression">lambda表达式</param>
		public IList<Solution.DataAccess.Model.UseLog> Find(Expression<Func<Solution.DataAccess.Model.UseLog, bool>> expression)
		{
			// Searches only the cached list and returns null, not an empty list, when the list is
			// null or nothing matches.
			IList<Solution.DataAccess.Model.UseLog> list = GetList();
			if (list == null)
			{
				return null;
			}
			var listData = list.AsQueryable().Where(expression);
			// Any and ToList each enumerate the filtered query, so the predicate runs over the
			// list twice.
			if (!listData.Any())
				return null;
			return listData.ToList();
		}

		#endregion

		#region Exist

		/// <summary>
		/// 指定的主键Id是否存在
		/// </summary>
		public bool Exist(int id)
		{
            // Ids of zero or below are treated as absent without any lookup.
            if (id <= 0)
                return false;

            // With caching on, the check runs against the cached list; otherwise the database
            // answers directly.
            if (CommonBll.IsUseCache())
            {
                return Exist(x => x.Id == id);
            }

			return DataAccess.DataModel.UseLog.Exists(x => x.Id == id);
		}

		/// <summary>
		/// 根据lambda表达式判断指定的UseLog记录是否存在
		/// </summary>
		/// <param name="expression">lambda表达式</param>
		public bool Exist(Expression<Func<Solution.DataAccess.Model.UseLog, bool>> expression)
		{
			// Checks only the cached list; a null list counts as not found.
			IList<Solution.DataAccess.Model.UseLog> list = GetList();
			if (list == null)
				return false;
			return list.AsQueryable().Any(expression);
		}

		#endregion

		#region DataTable

		/// <summary>
		/// 获取UseLog信息列表
		/// </summary>
		public System.Data.DataTable GetDataTable(bool norepeat = false, int top = 0, List<string> columns = null, int pageIndex = 0, int pageSize = 0, List<DbHelper.ConditionFun.SqlqueryCondition> wheres = null, List<string> sorts = null)
		{
			try
			{
				// All paging, column, condition and sort options go to SelectHelper unchanged;
				// errors are logged and give null.
				SelectHelper sh = new SelectHelper();
				return sh.SelectDataTable<DataAccess.DataModel.UseLog>(norepeat, top, columns, pageIndex, pageSize, wheres, sorts);
			}
			catch (Exception exp)
			{
				CommonBll.WriteLog("获取UseLog表记录时出现异常", exp);
				return null;
			}
		}

		/// <summary>
		/// 绑定用户操作日志列表grid
		/// </summary>
		public void BindGrid(FineUI.Grid grid, int pageIndex = 0, int pageSize = 0, List<DbHelper.ConditionFun.SqlqueryCondition> wheres = null, List<string> sorts = null)
		{
			// The elapsed time is stored in the session in seconds, e.g. 1250 ms becomes "1.25".
			Stopwatch watch = new Stopwatch();
			watch.Start();
			try
			{
				// The count is read first so an empty result skips the data query; returning here
				// also leaves the session timing value untouched.
				grid.RecordCount = GetRecordCount(wheres);
				if (grid.RecordCount == 0)
				{
					grid.Rows.Clear();
					return;
				}
				// pageIndex and pageSize go to SelectHelper as given, with top 0 and no column
				// list.
				DataTable dt = GetDataTable(false, 0, null, pageIndex, pageSize, wheres, sorts);
				grid.DataSource = dt;
				grid.DataBind();
			}
			catch (Exception exp)
			{
				CommonBll.WriteLog("获取用户操作日志表记录时出现异常", exp);
			}
			watch.Stop();
			HttpContext.Current.Session["SpendingTime"] = (watch.ElapsedMilliseconds / 1000d).ToString();
		}

		/// <summary>
		/// 绑定UseLog列表grid
		/// </summary>
		public void BindGrid(FineUI.Grid grid, int parentValue, List<DbHelper.ConditionFun.SqlqueryCondition> wheres = null, List<string> sorts = null, string parentId = "ParentId")
		{
			Stopwatch watch = new Stopwatch();
			watch.Start();
			try
			{
				// Loads rows with pageIndex and pageSize 0, then passes them with the Id column,
				// the parent column name and parentValue to DataTableTidyUp before binding.
				DataTable dt = GetDataTable(false, 0, null, 0, 0, wheres, sorts);
				grid.DataSource = DotNet.Utilities.DataTableHelper.DataTableTidyUp(dt, "Id", parentId, parentValue);
				grid.DataBind();
			}
			catch (Exception exp)
			{
				CommonBll.WriteLog("绑定表格时出现异常", exp);
			}
			watch.Stop();
			HttpContext.Current.Session["SpendingTime"] = (watch.ElapsedMilliseconds / 1000d).ToString();
		}

        /// <summary>
        /// 绑定UseLog列表grid
        /// </summary>
        public void BindGrid(FineUI.Grid grid, int parentValue, List<string> sorts = null, string parentId = "ParentId")
        {
            // Delegates with no conditions.
            BindGrid(grid, parentValue, null, sorts, parentId);
        }
		#endregion

		#region Save

        /// <summary>
        /// 保存UseLog信息
        /// </summary>
		public void Save(System.Web.UI.Page page, DataAccess.DataModel.UseLog model, bool isCache = true)
		{
			try
			{
				// isAdd is taken before Save, because a new row starts with Id 0 and the log
				// message built afterwards uses the Id as it stands after saving.
				bool isAdd = model.Id == 0;
				model.Save();
                if (CommonBll.IsUseCache() && isCache)
                {
                    // The saved row replaces any cached item with the same Id.
                    SetModelForCache(model);
                }
				UseLogBll.GetInstence().Save(page, "{0}" + (isAdd ? "添加" : "编辑") + "UseLog记录成功，ID为【" + model.Id + "】");
			}
			catch (Exception exp)
			{
				string errorMsg = "执行UseLogBll.Save()函数出错！";
				CommonBll.WriteLog(errorMsg, exp);
				// Unlike the read methods, a failed save is logged and rethrown so the caller sees
				// it.
				throw;
			}
		}


		#endregion

		#region Delete

        /// <summary>
        /// 根据id删除指定的记录
		/// 注意：本系统不提供直接删除记录的功能，只是示例，实际使用时请勿使用。
        /// 说明：删除操作使用最原始的sql语句，主要是为了提供速度，本系统对此不作任何约束
        /// </summary>
        public void Delete(System.Web.UI.Page page, int id)
		{
			// The id is an int, so the formatted SQL holds only its digits, e.g. "delete from T
			// where Id = 7" with T and Id taken from UseLogTable.
			string sql = string.Format("delete from {0} where {1} = {2}", DataAccess.DataModel.UseLogTable.TableName, DataAccess.DataModel.UseLogTable.Id, id);
			DeleteHelper dh = new DeleteHelper();
			dh.Delete(sql);
            if (CommonBll.IsUseCache())
            {
                // Only the item with this Id is removed from the cached list; the rest of the
                // cache stays.
                DelCache(id);
            }
			UseLogBll.GetInstence().Save(page, "{0}删除了UseLog表id为【" + id + "】的记录！");
		}

        /// <summary>
        /// 根据指定的数组删除多条记录
        /// 注意：本系统不提供直接删除记录的功能，只是示例，实际使用时请勿使用。
        /// 说明：删除操作使用最原始的sql语句，主要是为了提供速度，本系统对此不作任何约束
        /// </summary>
        public void Delete(System.Web.UI.Page page, int[] id)
		{
            // A null or empty array returns before any SQL or log entry.
            if (id == null || id.Length == 0) return;
			// E.g. {3, 5, 8} joins to "3,5,8" and yields "... in (3,5,8)".
			string ids = string.Join(",", id);
			string sql = string.Format("delete from {0} where {1} in ({2})", DataAccess.DataModel.UseLogTable.TableName, DataAccess.DataModel.UseLogTable.Id, ids);
			DeleteHelper dh = new DeleteHelper();
			dh.Delete(sql);
            if (CommonBll.IsUseCache())
            {
                // The List<int> binds to the IEnumerable overload, which removes each Id in turn.
                DelCache(id.ToList());
            }
			UseLogBll.GetInstence().Save(page, "{0}删除了UseLog表id为【" + ids + "】的记录！");
		}

		/// <summary>
		/// 根据Lambda表达式删除记录
		/// </summary>
		public void Delete(System.Web.UI.Page page, Expression<Func<DataAccess.DataModel.UseLog, bool>> expression)
		{
			// The deleted rows are not listed here, so the whole cache is cleared and GetList
			// reloads it at once.
			DataAccess.DataModel.UseLog.Delete(expression);

            if (CommonBll.IsUseCache())
            {
                this.DelAllCache();
                GetList();
            }
            
			UseLogBll.GetInstence().Save(page, "{0}删除了UseLog表记录！");
		}

		#endregion
        
		#region UpdateSort

        /// <summary>
        /// 更新排序信息
        /// </summary>
        /// <param name="page">context</param>
        /// <param name="grid1">要读取排序信息值的grid</param>
        /// <param name="tbxSortId">要读取排序信息值的文本框名称</param>
        /// <param name="sortIdName">排序字段的列名</param>
        public bool UpdateSort(System.Web.UI.Page page, FineUI.Grid grid1, string tbxSortId, string sortIdName = "SortId")
        {
            // Passes the table name and key column to CommonBll.UpdateSort; the cache is reloaded
            // and a log written only when it reports success.
            bool boo = CommonBll.UpdateSort(page, grid1, tbxSortId, "UseLog", sortIdName, "Id");
            if (boo)
            {
                if (CommonBll.IsUseCache())
                {
                    DelAllCache();
                    GetList();
                }
                UseLogBll.GetInstence().Save(page, "{0}更新了UseLog表排序！");
                return true;
            }
            return false;
        }

        /// <summary>
        /// 自动更新排序信息
        /// </summary>
        /// <param name="page"></param>
        /// <param name="strWhere">更新指定的where语句</param>
        /// <param name="isExistsMoreLv">是否存在多个级别</param>
        /// <param name="pid">对应父级内码Id的初始值</param>
        /// <param name="fieldName">排序字段名称</param>
        /// <param name="fieldParentId">父级内码Id</param>
        public bool UpdateAutoSort(System.Web.UI.Page page, string strWhere = "", bool isExistsMoreLv = false, int pid = 0, string fieldName = "SortId", string fieldParentId = "ParentId")
        {
            // Passes the key column, table name and options to CommonBll.AutoSort; on success the
            // cache is reloaded and the action logged, otherwise false is returned and nothing
            // else happens.
            if (CommonBll.AutoSort("Id", "UseLog", strWhere, isExistsMoreLv, pid, fieldName, fieldParentId))// 执行自动排序
            {
                if (CommonBll.IsUseCache())
                {
                    DelAllCache();
                    GetList();
                }
                UseLogBll.GetInstence().Save(page, "{0}对UseLog表进行了自动排序操作！");
                return true;
            }
            return false;
        }
        
		#endregion

        #region 业务辅助方法

		/// <summary>
        /// 根据主键获取UseLog的指定字段值
		/// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="colName">要获取数据的字段名</param>
        /// <param name="isCache">是否必须从缓存中取数据</param>
		public object GetFieldValue(int id, string colName, bool isCache = true)
		{
            // A null condition column becomes the Id column in the overload below, so this looks
            // up by primary key.
            return GetFieldValue(colName, null, id, isCache);
		}

		/// <summary>
        /// 根据条件列名与值，获取UseLog的指定字段值
		/// </summary>
        /// <param name="colName">要获取数据的字段名</param>
        /// <param name="conditionColName">条件列名</param>
		/// <param name="value">值，注意：为了保证缓存更新的精准性，请尽可能使用主键</param>
		/// <param name="isCache"></param>
		public object GetFieldValue(string colName, string conditionColName, object value, bool isCache = true)
		{
            // An empty condition column defaults to the primary key column.
            if (string.IsNullOrEmpty(conditionColName)) conditionColName = DataAccess.DataModel.UseLogTable.Id;
            // isCache true prefers the cached list; if caching is off globally, the method calls
            // itself with isCache false to take the database path.
            if (isCache)
            {
                if(CommonBll.IsUseCache())
                {
                    Solution.DataAccess.Model.UseLog model;
                    if (string.IsNullOrEmpty(conditionColName))
                    {
                        model = GetModelForCache(ConvertHelper.Cint0(value));
                        return GetFieldValue(model, conditionColName);
                    }
                    else
                    {
                        // For the Id column the value goes through ConvertHelper.Cint0 first;
                        // other columns pass value unchanged, and it must be boxed as the exact
                        // type that column's case unboxes.
                        model = GetModelForCache(conditionColName, conditionColName == DataAccess.DataModel.UseLogTable.Id ? ConvertHelper.Cint0(value) : value);
                        // The lookup may fall back to one database read; the requested column is
                        // then read from the model, giving null when no row is found.
                        return GetFieldValue(model, colName);
                    }
                }
                return GetFieldValue(colName, conditionColName, value, false);
            }
            // 直接读取数据库
            var wheres = new List<DbHelper.ConditionFun.SqlqueryCondition>();
            // Database path: a single equality condition on the condition column, joined with And.
            wheres.Add(new DbHelper.ConditionFun.SqlqueryCondition(SubSonic.Query.ConstraintType.And, conditionColName, SubSonic.Query.Comparison.Equals, value));
            return GetFieldValue(colName, wheres);
		}

        /// <summary>
        /// 根据指定的Lambda表达式，获取UseLog的指定字段值
        /// </summary>
        /// <param name="colName">要获取数据的字段名</param>
        /// <param name="expression">Lambda表达式数</param>
		public object GetFieldValue(string colName, Expression<Func<Solution.DataAccess.Model.UseLog, bool>> expression)
		{
            // Cache only; a null expression takes the first cached item.
            var model = GetModelForCache(expression);
			return GetFieldValue(model, colName);
		}

        /// <summary>
        /// 根据条件，获取UseLog的指定字段值
        /// </summary>
        /// <param name="colName">要获取数据的字段名</param>
        /// <param name="wheres">条件</param>
		public object GetFieldValue(string colName, string wheres)
		{
            try
            {
                // Passes the full table loaded with default options, the wheres string and colName
                // to DataTable_Find_Value; errors are logged and give null.
                return DotNet.Utilities.DataTableHelper.DataTable_Find_Value(GetDataTable(), wheres, colName);
            }
            catch (Exception exp)
            {
                CommonBll.WriteLog("查询数据出现异常", exp);
                return null;
            }
		}

        /// <summary>
        /// 直接从数据中读取数据
        /// </summary>
        /// <param name="colName">要获取数据的字段名</param>
        /// <param name="wheres">条件</param>
		public object GetFieldValue(string colName, List<DbHelper.ConditionFun.SqlqueryCondition> wheres)
		{
            SelectHelper sh = new SelectHelper();
            // Reads the value straight from the database through SelectHelper, bypassing the
            // cache.
            return sh.GetColumnsValue<DataAccess.DataModel.UseLog>(colName, wheres);
		}

        /// <summary>
        /// 根据指定的列名，反射Model实体数据
        /// </summary>
        private object GetFieldValue(Solution.DataAccess.Model.UseLog model, string colName)
        {
            // Maps a column name to the matching Model property; unknown names or a null model
            // give null, and value-type columns come back boxed.
            if (model == null || String.IsNullOrEmpty(colName))
                return null;
            switch (colName)
            {
                case "Id":
                    return model.Id;
                case "AddDate":
                    return model.AddDate;
                case "Manager_Id":
                    return model.Manager_Id;
                case "Manager_CName":
                    return model.Manager_CName;
                case "Ip":
                    return model.Ip;
                case "MenuInfo_Id":
                    return model.MenuInfo_Id;
                case "MenuInfo_Name":
                    return model.MenuInfo_Name;
                case "Notes":
                    return model.Notes;
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// 更新指定条件的字段值
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="dic">字段与值的字典集合</param>
        /// <param name="wheres">修改条件</param>
        /// <param name="content">页面输出日志内容</param>
        /// <param name="isCache">更新成功后是否同步更新缓存，此项必须设置为假，才能进行完全的更新修改，否则仅仅只能更新字段属性，要在原始值基础上进行数学运算，领域模型转换接口对象时，更新成功的字段会被强制转为原始值</param>
        public void UpdateValue(System.Web.UI.Page page, Dictionary<string, object> dic, List<DbHelper.ConditionFun.SqlqueryCondition> wheres = null, string content = "", bool isCache = true)
        {
            UpdateHelper uh = new UpdateHelper();
            // The database update runs first, so the reload below reads rows that already hold the
            // new values.
            uh.Update<DataAccess.DataModel.UseLog>(dic, wheres);

            // 同步修改缓存，注意此项只能针对完全的更新修改
            if(isCache && CommonBll.IsUseCache())
            {
                // Clearing and then calling GetList rebuilds the list now rather than on the next
                // read.
                DelAllCache();
                GetList();
            }

            // Empty content logs the default message; any other content is logged as given.
            if (string.IsNullOrEmpty(content))
            {
                UseLogBll.GetInstence().Save(page, content != "" ? content : "{0}修改了UseLog表记录。");
            }
            else
            {
                // 每个业务系统的主扩展模块，暂时就这样用了
                UseLogBll.GetInstence().Save(page, content);
            }
        }

        /// <summary>
        /// 更新指定主键Id值的字段值
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="dic">字段与值的字典集合</param>
        /// <param name="id">主键</param>
        /// <param name="content">页面输出日志内容</param>
        /// <param name="isCache">更新成功后是否同步更新缓存，此项必须设置为假，才能进行完全的更新修改，否则仅仅只能更新字段属性，要在原始值基础上进行数学运算，领域模型转换接口对象时，更新成功的字段会被强制转为原始值</param>
        public void UpdateValue(System.Web.UI.Page page, int id, Dictionary<string, object> dic, string content = "", bool isCache = true)
        {
            // An empty content string is replaced by a default message naming the id.
            content = content != "" ? content : "{0}修改了UseLog表主键Id值为" + id + "的记录。";
            List<DbHelper.ConditionFun.SqlqueryCondition> wheres = null;
            // Only a positive id adds the Id condition; otherwise wheres stays null and is passed
            // on as is.
            if (id > 0)
            {
                wheres = new List<DbHelper.ConditionFun.SqlqueryCondition>();
                wheres.Add(new DbHelper.ConditionFun.SqlqueryCondition(SubSonic.Query.ConstraintType.And, DataAccess.DataModel.UseLogTable.Id, SubSonic.Query.Comparison.Equals, id));
            }

            // 同步修改缓存，注意此项只能针对字段String类型且不能为null的更新修改。
            if (isCache && CommonBll.IsUseCache())
            {
                // The cache is patched before the database update: the item is fetched from cache
                // or one database read, changed with SetModelValue and put back in place of any
                // item with the same Id, and when no row was found the whole cache is cleared
                // instead.
                var model = GetModelForCache(id);
                SetModelValue(model, dic);
                if (model != null) SetModelForCache(model); else DelAllCache();
            }
            // isCache false stops the called overload from clearing and reloading the cache that
            // was just patched.
            UpdateValue(page, dic, wheres, content, false);
        }

        /// <summary>
        /// 更新指定主键Id值的字段值
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="id">id</param>
        /// <param name="columnName">字段名</param>
        /// <param name="columnValue">值</param>
        /// <param name="content">页面输出日志内容</param>
        /// <param name="isCache">更新成功后是否同步更新缓存，此项必须设置为假，才能进行完全的更新修改，否则仅仅只能更新字段属性，要在原始值基础上进行数学运算，领域模型转换接口对象时，更新成功的字段会被强制转为原始值</param>
        public void UpdateValue(System.Web.UI.Page page, int id, string columnName, object columnValue, string content = "", bool isCache = true)
        {
            // An empty content string becomes a message naming the id, column and new value.
            content = content != "" ? content : "{0}修改了UseLog表主键Id值为" + id + "的记录，将" + columnName + "字段值修改为" + columnValue;
            var dic = new Dictionary<string, object>();
            dic.Add(columnName, columnValue);
            UpdateValue(page, id, dic, content, isCache);
        }

        /// <summary>
        /// 更新指定主键Id值的字段值
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="id">id</param>
        /// <param name="columnName1">字段名1</param>
        /// <param name="columnValue1">值1</param>
        /// <param name="columnName2">字段名2</param>
        /// <param name="columnValue2">值2</param>
        /// <param name="content">页面输出日志内容</param>
        /// <param name="isCache">更新成功后是否同步更新缓存，此项必须设置为假，才能进行完全的更新修改，否则仅仅只能更新字段属性，要在原始值基础上进行数学运算，领域模型转换接口对象时，更新成功的字段会被强制转为原始值</param>
        public void UpdateValue(System.Web.UI.Page page, int id, string columnName1, object columnValue1, string columnName2, object columnValue2, string content = "", bool isCache = true)
        {
            // An empty content string becomes a message naming the id and both columns with their
            // new values.
            content = content != "" ? content : "{0}修改了UseLog表主键Id值为" + id + "的记录，将" + columnName1 + "字段值修改为" + columnValue1 + "，" + columnName2 + "字段值修改为" + columnValue2;
            var dic = new Dictionary<string, object>();
            dic.Add(columnName1, columnValue1);
            // Passing the same name for both columns makes this Add throw ArgumentException before
            // any update.
            dic.Add(columnName2, columnValue2);
            UpdateValue(page, id, dic, content, isCache);
        }

        /// <summary>
        /// 根据菜单信息Id删除指定的记录
        /// </summary>
        public void DeleteByMenuInfo_Id(System.Web.UI.Page page, int id)
        {
            // Deletes every row with this MenuInfo_Id through formatted SQL; the int value
            // contributes only digits.
            string sql = string.Format("delete from {0} where {1} = {2}", DataAccess.DataModel.UseLogTable.TableName, DataAccess.DataModel.UseLogTable.MenuInfo_Id, id);
            DeleteHelper dh = new DeleteHelper();
            dh.Delete(sql);
            if (CommonBll.IsUseCache())
            {
                // Removes every cached item with the same MenuInfo_Id, matching what the SQL
                // deleted.
                DelCache(x => x.MenuInfo_Id == id);
            }
            UseLogBll.GetInstence().Save(page, "{0}删除了UseLog表MenuInfo_Id值为【" + id + "】的记录！");
        }

        /// <summary>
        /// 根据菜单信息Id删除指定的记录
        /// </summary>
        public void DeleteByMenuInfo_Id(System.Web.UI.Page page, int[] id)
        {
            // A null or empty array returns before any SQL or log entry.
            if (id == null || id.Length == 0) return;
            string ids = string.Join(",", id);
            string sql = string.Format("delete from {0} where {1} in ({2})", DataAccess.DataModel.UseLogTable.TableName, DataAccess.DataModel.UseLogTable.MenuInfo_Id, ids);
            DeleteHelper dh = new DeleteHelper();
            dh.Delete(sql);
            if (CommonBll.IsUseCache())
            {
                var idList = id.ToList();
                // Each id gets its own predicate pass over the cached list, e.g. {4, 9} runs two
                // DelCache calls.
                foreach (var i in idList)
                {
                    DelCache(x => x.MenuInfo_Id == i);
                }
            }
            UseLogBll.GetInstence().Save(page, "{0}删除了UseLog表MenuInfo_Id值为【" + ids + "】的记录！");
        }
        
        /// <summary>
        /// 更新指定外键MenuInfo_Id值的字段值
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="MenuInfo_Id">外键MenuInfo_Id</param>
        /// <param name="dic">字段与值的字典集合</param>
        /// <param name="content">页面输出日志内容</param>
        /// <param name="isCache">更新成功后是否同步更新缓存，此项必须设置为假，才能进行完全的更新修改，否则仅仅只能更新字段属性，要在原始值基础上进行数学运算，领域模型转换接口对象时，更新成功的字段会被强制转为原始值</param>
        public void UpdateValue_For_MenuInfo_Id(System.Web.UI.Page page, int MenuInfo_Id, Dictionary<string, object> dic, string content = "", bool isCache = true)
        {
            content = content != "" ? content : "{0}修改了UseLog表外键MenuInfo_Id值为" + MenuInfo_Id + "的所有记录。";
            // One And/Equals condition on MenuInfo_Id, so every row under that menu id is updated.
            var wheres = new List<DbHelper.ConditionFun.SqlqueryCondition>() { new DbHelper.ConditionFun.SqlqueryCondition(SubSonic.Query.ConstraintType.And, DataAccess.DataModel.UseLogTable.MenuInfo_Id, SubSonic.Query.Comparison.Equals, MenuInfo_Id) };
            
            // isCache is passed through, so with caching on the cache is cleared and reloaded
            // after the update.
            UpdateValue(page, dic, wheres, content, isCache);
        }

        /// <summary>
        /// 更新指定外键MenuInfo_Id值的字段值
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="MenuInfo_Id">外键MenuInfo_Id</param>
        /// <param name="columnName">字段名</param>
        /// <param name="columnValue">值</param>
        /// <param name="content">页面输出日志内容</param>
        /// <param name="isCache">更新成功后是否同步更新缓存，此项必须设置为假，才能进行完全的更新修改，否则仅仅只能更新字段属性，要在原始值基础上进行数学运算，领域模型转换接口对象时，更新成功的字段会被强制转为原始值</param>
        public void UpdateValue_For_MenuInfo_Id(System.Web.UI.Page page, int MenuInfo_Id, string columnName, object columnValue, string content = "", bool isCache = true)
        {
            // An empty content string becomes a message naming the MenuInfo_Id, column and new
            // value.
            content = content != "" ? content : "{0}修改了UseLog表外键MenuInfo_Id值为" + MenuInfo_Id + "的所有记录，将" + columnName + "字段值修改为" + columnValue;
            var dic = new Dictionary<string, object>();
            dic.Add(columnName, columnValue);
            UpdateValue_For_MenuInfo_Id(page, MenuInfo_Id, dic, content, isCache);
        }

        /// <summary>
        /// 更新指定外键MenuInfo_Id值的字段值
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="MenuInfo_Id">外键MenuInfo_Id</param>
        /// <param name="columnName1">字段名1</param>
        /// <param name="columnValue1">值1</param>
        /// <param name="columnName2">字段名2</param>
        /// <param name="columnValue2">值2</param>
        /// <param name="content">页面输出日志内容</param>
        /// <param name="isCache">更新成功后是否同步更新缓存，此项必须设置为假，才能进行完全的更新修改，否则仅仅只能更新字段属性，要在原始值基础上进行数学运算，领域模型转换接口对象时，更新成功的字段会被强制转为原始值</param>
        public void UpdateValue_For_MenuInfo_Id(System.Web.UI.Page page, int MenuInfo_Id, string columnName1, object columnValue1, string columnName2, object columnValue2, string content = "", bool isCache = true)
        {
            // An empty content string becomes a message naming the MenuInfo_Id and both columns
            // with their new values.
            content = content != "" ? content : "{0}修改了UseLog表外键MenuInfo_Id值为" + MenuInfo_Id + "的所有记录，将" + columnName1 + "字段值修改为" + columnValue1 + "，" + columnName2 + "字段值修改为" + columnValue2;
            var dic = new Dictionary<string, object>();
            dic.Add(columnName1, columnValue1);
            // The same name for both columns makes this Add throw ArgumentException before any
            // update.
            dic.Add(columnName2, columnValue2);
            UpdateValue_For_MenuInfo_Id(page, MenuInfo_Id, dic, content, isCache);
        }

        /// <summary>
        /// 根据主键获取菜单信息
        /// </summary>
        public string GetMenuInfo_Name(System.Web.UI.Page page, int pkValue, bool isCache = true)
        {
            // The cache path may fall back to one database read; on either path an unknown id
            // yields an empty string rather than null.
            if (isCache && CommonBll.IsUseCache())
            {
                var model = GetModelForCache((long)pkValue);
                return model == null ? "" : model.MenuInfo_Name;
            }
            else
            {
                // Queries the database directly by Id.
                var model = Solution.DataAccess.DataModel.UseLog.SingleOrDefault(x => x.Id == pkValue);
                return model == null ? "" : model.MenuInfo_Name;
            }
        }

        #endregion
        
		#region 核心系统提供的基本方法 很小心的修改此处的内容

        /// <summary>
        /// 保存用户操作日志信息
        /// 时间：2016.09.22
        /// 说明：此处不要再调用SetModelForCache方法，防止无穷递归
        /// </summary>
        /// <param name="page">页面page</param>
        /// <param name="useLogOccurrence">日志诞生原因：输出页面日志使用{0}，输出缓存日志使用{1}</param>
        public void Save(System.Web.UI.Page page, string useLogOccurrence)
        {
            try
            {
                // Session and request data come from HttpContext.Current, so this needs a live
                // request; outside one the exception is caught and logged.
                HttpContext context = HttpContext.Current;
                // Appending "" turns a missing session value into an empty string; the UseLogTable
                // column names double as session keys.
                string managerCName = context.Session[DataAccess.DataModel.UseLogTable.Manager_CName] + "";
                // The menu is found by matching the MenuInfo Url column against the request path;
                // no match leaves MenuInfo_Id 0 and an empty name.
                var menuInfo = MenuInfoBll.GetInstence().GetModelForCache(DataAccess.DataModel.MenuInfoTable.Url, context.Request.Path);

                // A new row is built for each call, and {0} in the message becomes the manager
                // name, e.g. "{0} saved" with name "admin" gives "admin saved".
                var model = new DataAccess.DataModel.UseLog
                {
                    AddDate = DateTime.Now,
                    Manager_Id = ConvertHelper.Cint0(context.Session[DataAccess.DataModel.UseLogTable.Manager_Id]),
                    Manager_CName = managerCName,
                    Ip = context.Request.UserHostAddress,
                    MenuInfo_Id = menuInfo == null ? 0 : menuInfo.Id,
                    MenuInfo_Name = menuInfo == null ? "" : menuInfo.Name,
                    Notes = useLogOccurrence.Replace("{0}", managerCName)
                };
                // Saved straight through the data model without touching the UseLog cache, so new
                // entries are not added to the cached list here.
                model.Save();
            }
            catch (Exception exp)
            {
                // Failures are written to the error log and swallowed, so a failed log entry does
                // not interrupt the calling operation.
                CommonBll.WriteLog("添加用户操作日志时出现异常", exp);
            }
        }

		#endregion
	}
}
