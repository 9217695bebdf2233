/*
 * Manages PagePowerSign records: rows are read through the SubSonic data model, converted to the
 * Solution.DataAccess.Model entity, and kept as a whole-table list in CacheHelper under
 * const_CacheKey. Cached reads go through GetList(true), which rebuilds that list from the
 * database when it is missing or when CommonBll reports its date key expired. Single-record cache
 * edits then add to or remove from the list that GetList returned. Writes hit the database first
 * (SubSonic Save, raw delete SQL through DeleteHelper, UpdateHelper). When CommonBll.IsUseCache()
 * is on, they then patch or rebuild the cache, and they finish by writing an operation log through
 * UseLogBll.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using DotNet.Utilities;
using Solution.DataAccess.Model;
using Solution.DataAccess.DataModel;
using Solution.DataAccess.DbHelper;
using SubSonic.Query;
using FineUI;
using System.Web.UI;
using System.Web;
using System.Diagnostics;
using PagePowerSign = Solution.DataAccess.Model.PagePowerSign;
using SqlqueryCondition = Solution.DataAccess.DbHelper.ConditionFun.SqlqueryCondition;

namespace Solution.Logic.Managers
{
    /// <summary>
    /// Derives from LogicBase, which supplies GetExpression&lt;T&gt;() and the parameterless
    /// DelCache() called below; the class itself declares no instance fields.
    /// </summary>
    public class PagePowerSignBll : LogicBase
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public PagePowerSignBll()
        { }
           
	#endregion
	

        #region 属性及其实例化相关

        /// <summary>
        /// Process-wide instance created lazily by GetInstence; since the class has no instance
        /// fields, sharing it shares only the cache keys and the static helpers it calls.
        /// </summary>
        private static PagePowerSignBll _PagePowerSignBll = null;

        /// <summary>
        /// 静态方法 获取一个Ioc实例
        /// </summary>
        /// <returns></returns>
        public static PagePowerSignBll GetInstence()
        {
            // The first request creates the instance, and every later request returns that same
            // object.
            if (_PagePowerSignBll == null)
            {
                _PagePowerSignBll = new PagePowerSignBll();
            }
            return _PagePowerSignBll;
        }

        #endregion


        #region 缓存操作
        /// <summary>
        /// Key of the cached IList&lt;PagePowerSign&gt; holding every row; CommonBll.RemoveCache is
        /// also given this string to clear related entries.
        /// </summary>
        private const string const_CacheKey = "Cache_PagePowerSign";//缓存主键
        /// <summary>
        /// Companion key holding the DateTime when the list was last loaded;
        /// CommonBll.CheckCacheIsExpired reads it to decide whether GetList must drop everything.
        /// </summary>
        private const string const_CacheKey_Date = "Cache_PagePowerSign_Date";//缓存主键 记录最后一次访问时间


        /// <summary>
        /// 删除全部缓存
        /// </summary>        
        private void DelAllCache()
        {
            // Both keys are removed together, so the next GetList(true) finds no list, reloads
            // from the database and stores a fresh date.
            CacheHelper.RemoveOneCache(PagePowerSignBll.const_CacheKey);//IIS缓存
            CacheHelper.RemoveOneCache(PagePowerSignBll.const_CacheKey_Date);//IIS缓存
            CommonBll.RemoveCache(PagePowerSignBll.const_CacheKey);//业务逻辑层 确保PagePowerSignBll.const_CacheKey为关键字会移除所有相关记录
            // Finishes with the parameterless DelCache inherited from LogicBase.
            DelCache();
        }


        /// <summary>
        /// 获取IList实体缓存
        /// </summary>
        /// <param name="isCache">是否启用缓存</param>
        public IList<PagePowerSign> GetList(bool isCache = true)
        {
            // Returns the cached list when caching is on and isCache is true, otherwise queries
            // the database; any exception is logged and the method falls through to return null,
            // so callers must handle a null list.
            try
            {
                if (CommonBll.IsUseCache() && isCache)
                {
                    // An expired date key wipes both keys first, which forces the reload branch
                    // just below.
                    if (CommonBll.CheckCacheIsExpired(PagePowerSignBll.const_CacheKey_Date)) //当前缓存已经过期，清理全部缓存
                    {
                        DelAllCache();
                    }

                    object objModel = CacheHelper.GetCache(PagePowerSignBll.const_CacheKey);
                    if (objModel == null)
                    {
                        // Recurses with isCache false to read straight from the database, then
                        // stores the result with the current time; example: the first call on an
                        // empty cache loads all rows and stores them, and later calls get that
                        // stored list back.
                        IList<PagePowerSign> list = GetList(false);
                        CacheHelper.SetCache(PagePowerSignBll.const_CacheKey, list);
                        CacheHelper.SetCache(PagePowerSignBll.const_CacheKey_Date, DateTime.Now);
                        return list;
                    }
                    else
                    {
                        // Returns whatever object GetCache yields; the cache-edit methods below
                        // add and remove on this object without calling SetCache again, so they
                        // depend on it being the stored list itself.
                        return (IList<PagePowerSign>)objModel;
                    }
                }
                else
                {
                    IList<PagePowerSign> list = null;
                    // The inherited GetExpression<T>() may supply a filter; when it returns null
                    // every row is loaded, otherwise only matching rows are loaded and converted.
                    Expression<Func<Solution.DataAccess.DataModel.PagePowerSign, bool>> expression = this.GetExpression<Solution.DataAccess.DataModel.PagePowerSign>();
                    if (expression == null)
                    {
                        IQueryable<Solution.DataAccess.DataModel.PagePowerSign> query = Solution.DataAccess.DataModel.PagePowerSign.All();
                        // ToList materializes the query before Transform maps each data row to the
                        // model type.
                        list = query == null ? null : Transform(query.ToList());
                    }
                    else
                    {
                        IList<Solution.DataAccess.DataModel.PagePowerSign> m = Solution.DataAccess.DataModel.PagePowerSign.Find(expression);
                        list = m == null ? null : Transform(m);
                    }
                    return list;
                }
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("从IIS缓存中获取PagePowerSign表记录时出现异常", ex);
            }
            return null;
        }




        /// <summary>
        /// 按照ID获取记录一个实体缓存
        /// </summary>        
        /// <param name="id">ID</param>
        /// <param name="isCache">是否启用缓存</param>
        public PagePowerSign GetModel(long id, bool isCache = true)
        {
            // With caching on, the Id is looked up in the cached list; SingleOrDefault throws if
            // two cached entries share an Id, which SetModelForCache prevents by removing the old
            // entry before adding.
            if (CommonBll.IsUseCache() && isCache)
            {
                IList<PagePowerSign> list = GetList(true);
                if (list == null)
                {
                    return null;
                }
                return list.SingleOrDefault(x => x.Id == id);
            }
            else
            {
                // Without caching, one database query by Id is run; a missing row gives null
                // rather than an empty model.
                Solution.DataAccess.DataModel.PagePowerSign model = Solution.DataAccess.DataModel.PagePowerSign.SingleOrDefault(x => x.Id == id);
                if (model == null)
                {
                    return null;
                }
                return Transform(model);
            }
        }


        /// <summary>
        /// 从缓存中获取一个符合条件的实体
        /// </summary>        
        /// <param name="id">主键Id</param>
        public PagePowerSign GetModelForCache(long id)
        {
            // Tries the cached list first, then falls back to a single database read; the fallback
            // result is converted but not added to the cache, so repeated misses query the table
            // each time.
            try
            {
                // Binds to the expression overload; the long id is compared against each model Id
                // inside the predicate.
                PagePowerSign model = GetModelForCache(x => x.Id == id);
                if (model == null)
                {
                    Solution.DataAccess.DataModel.PagePowerSign pagePowerSign = Solution.DataAccess.DataModel.PagePowerSign.SingleOrDefault(x => x.Id == id);
                    if (pagePowerSign == null)
                    {
                        return null;
                    }
                    model = Transform(pagePowerSign);
                    return model;
                }
                return model;
            }
            catch (Exception ex)
            {
                // Any failure, including one raised by the cache lookup, is logged and reported as
                // null.
                CommonBll.WriteLog("从Redis缓存中获取PagePowerSign表记录时出现异常", ex);
                return null;
            }
        }

        /// <summary>
        /// 从缓存中获取一个符合条件的实体
        /// </summary>        
        /// <param name="conditionColName">条件列名</param>
        /// <param name="value">值</param>
        public PagePowerSign GetModelForCache(string conditionColName, object value)
        {
            // Looks up the cache by one named column and builds the matching database predicate at
            // the same time, so a cache miss can retry against the table with the same condition.
            try
            {
                IList<PagePowerSign> list = GetList(true);
                PagePowerSign model = null;
                Expression<Func<Solution.DataAccess.DataModel.PagePowerSign, bool>> expression = null;
                // Only the five listed column names are recognized; any other name returns null
                // without touching the database. The casts need a boxed int for the numeric
                // columns and a string for the name columns, otherwise the cast throws and the
                // catch returns null.
                switch (conditionColName)
                {
                    case "Id"://主键
                        {
                            // The key column uses SingleOrDefault, while the other columns take
                            // the first match because several rows may share those values.
                            model = list.SingleOrDefault(x => x.Id == (int)value);
                            expression = x => x.Id == (int)value;
                        }
                        break;
                    case "PagePowerSignPublic_Id":
                        {
                            model = list.FirstOrDefault(x => x.PagePowerSignPublic_Id == (int)value);
                            expression = x => x.PagePowerSignPublic_Id == (int)value;
                        }
                        break;
                    case "CName":
                        {
                            model = list.FirstOrDefault(x => x.CName == (string)value);
                            expression = x => x.CName == (string)value;
                        }
                        break;
                    case "EName":
                        {
                            model = list.FirstOrDefault(x => x.EName == (string)value);
                            expression = x => x.EName == (string)value;
                        }
                        break;
                    case "MenuInfo_Id":
                        {
                            model = list.FirstOrDefault(x => x.MenuInfo_Id == (int)value);
                            expression = x => x.MenuInfo_Id == (int)value;
                        }
                        break;
                    default:
                        return null;
                }
                // On a cache miss the saved predicate queries the table once; the row found is
                // converted and returned but not put into the cache.
                if (model == null)
                {
                    Solution.DataAccess.DataModel.PagePowerSign pagePowerSign = Solution.DataAccess.DataModel.PagePowerSign.SingleOrDefault(expression);
                    if (pagePowerSign == null)
                    {
                        return null;
                    }
                    model = Transform(pagePowerSign);
                    return model;
                }
                return model;
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("从Redis缓存中获取PagePowerSign表记录时出现异常", ex);
                return null;
            }
        }



        /// <summary>
        /// 使用Linq到对象从缓存中获取一个符合条件的实体
        /// </summary>        
        /// <param name="expression">lambda表达式</param>
        public PagePowerSign GetModelForCache(Expression<Func<PagePowerSign, bool>> expression)
        {
            // Runs the predicate with LINQ to Objects over the cached list through AsQueryable; a
            // null predicate returns the first cached row, and a null list gives null.
            IList<PagePowerSign> list = GetList(true);
            if (expression == null)
            {
                return list == null ? null : list.FirstOrDefault();
            }
            else
            {
                return list == null ? null : list.AsQueryable().FirstOrDefault(expression);
            }
        }
        
            

        /// <summary>
        /// 设置实体到缓存
        /// </summary>        
        /// <param name="model">实例化后的实体</param>
        public void SetModelForCache(PagePowerSign model)
        {
            // Replaces or inserts one entry: any cached row with the same Id is removed first and
            // model is appended, which keeps Ids unique for the SingleOrDefault lookups and moves
            // the entry to the end of the list.
            IList<PagePowerSign> list = GetList(true);
            DelCache(model.Id);
            list.Add(model);
        }

        /// <summary>
        /// 使用数据底层的模型设置实体到缓存
        /// </summary>        
        /// <param name="model">实例化后的实体</param>
        public void SetModelForCache(Solution.DataAccess.DataModel.PagePowerSign model)
        {
            // Converts the data-layer row with Transform first; Save hands its freshly saved row
            // to this overload.
            this.SetModelForCache(this.Transform(model));
        }


        /// <summary>
        /// 从缓存中移除一个实体
        /// </summary>
        /// <param name="id">id</param>        
        public bool DelCache(long id)
        {
            // Removes the entry with this Id from the cached list and reports whether one was
            // removed; a null list or an absent Id returns false.
            IList<PagePowerSign> list = GetList(true);
            if (list == null)
            {
                return false;
            }
            PagePowerSign model = list.SingleOrDefault(x => x.Id == id);
            if (model != null)
            {
                return list.Remove(model);
            }
            return false;
        }

        /// <summary>
        /// 从缓存中移除集合
        /// </summary>
        /// <param name="ids">ids</param>        
        public void DelCache(IEnumerable ids)
        {
            // The foreach casts each element to int, so ids must hold ints; Delete(page, int[])
            // passes id.ToList() here. Example: {3, 5} calls DelCache(3), then DelCache(5).
            foreach (int id in ids)
            {
                DelCache(id);
            }
        }


        /// <summary>
        /// 根据条件表达式移除缓存
        /// </summary>        
        /// <param name="expression">lambda表达式</param>
        public void DelCache(Expression<Func<PagePowerSign, bool>> expression)
        {
            IList<PagePowerSign> list = GetList(true);
            // An empty or missing cache list means there is nothing to remove, so the method
            // returns before it looks at the expression.
            if (list == null || list.Count == 0)
            {
                return;
            }
            if (expression == null)//如果表达式为NULL则全部移除
            {
                DelAllCache();
            }
            else
            {
                // Matches are collected with ToList before removing, because removing while the
                // live query is still enumerating would change the list under the enumerator.
                var query = list.AsQueryable().Where(expression);
                foreach (PagePowerSign model in query.ToList())
                {
                    list.Remove(model);
                }
            }
        }
        #endregion


        #region 数据转换Transform
        /// <summary>
        /// 把从数据库从查出来的数据实体转换成自定义实体(Table --> Model)
        /// </summary>
        public PagePowerSign Transform(Solution.DataAccess.DataModel.PagePowerSign model)
        {
            // Null in gives null out; otherwise the five columns are copied field by field into a
            // new model object.
            if (model == null)
            {
                return null;
            }
            return new PagePowerSign()
            {
                
                Id = model.Id, 	
                PagePowerSignPublic_Id = model.PagePowerSignPublic_Id, 	
                CName = model.CName, 	
                EName = model.EName, 	
                MenuInfo_Id = model.MenuInfo_Id
            };
        }


        /// <summary>
        /// 把从数据库从查出来的数据集合List实体转换成自定义实体集合List(IList Table --> IList Model)
        /// </summary>
        public IList<PagePowerSign> Transform(IList<Solution.DataAccess.DataModel.PagePowerSign> sourceList)
        {
            // sourceList must not be null, since ToList on null throws; each element goes through
            // the single-row Transform, so null elements become null entries.
            IList<PagePowerSign> list = new List<PagePowerSign>();
            sourceList.ToList().ForEach(r => list.Add(Transform(r)));
            return list;
        }
        
            




        /// <summary>
        /// 把实体类转换成数据库中的类  (Model --> Table)
        /// </summary>
        public Solution.DataAccess.DataModel.PagePowerSign Transform(PagePowerSign model)
        {
            // Reverse mapping into a new data-layer object with the same five fields.
            if (model == null)
            {
                return null;
            }
            return new Solution.DataAccess.DataModel.PagePowerSign()
            {
                Id = model.Id, 	
                PagePowerSignPublic_Id = model.PagePowerSignPublic_Id, 	
                CName = model.CName, 	
                EName = model.EName, 	
                MenuInfo_Id = model.MenuInfo_Id
            };
        }


        /// <summary>
        /// 把实体类列表转换成数据库中的(IList Model --> IList Table)
        /// </summary>
        public IList<Solution.DataAccess.DataModel.PagePowerSign> Transform(IList<PagePowerSign> sourceList)
        {
            // Same pattern in the Model-to-Table direction; the count and order of the result
            // follow sourceList.
            IList<Solution.DataAccess.DataModel.PagePowerSign> list = new List<Solution.DataAccess.DataModel.PagePowerSign>();
            sourceList.ToList().ForEach(r => list.Add(Transform(r)));
            return list;
        }


        #endregion


        #region 更新实体属性值

        /// <summary>
        /// 修改对象模型的相关属性值
        /// </summary>
        /// <param name="model">对象模型</param>
        /// <param name="dic">更改的值</param>
        public void SetModelValue(PagePowerSign model, Dictionary<string, object> dic)
        {
            // Applies each pair through the single-column overload; a null model or dictionary
            // changes nothing, and that overload ignores unknown keys.
            if (model == null || dic == null)
                return;
            foreach (var p in dic)
            {
               SetModelValue(model, p.Key, p.Value);
            }
        }

        /// <summary>
        /// 修改对象模型的相关属性值
        /// </summary>
        /// <param name="model">对象模型</param>
        /// <param name="colName">更改属性名称</param>
        /// <param name="value">更改属性值</param>
        public void SetModelValue(PagePowerSign model, string colName, object value)
        {
            // Only the five known column names change the model; any other name falls through to
            // default and is skipped. Values must be a boxed int for Id and the two foreign keys
            // and a string for the names, or the cast throws.
            if (model == null || string.IsNullOrEmpty(colName))
                return;
            switch (colName)
            {
                case "Id"://主键
                    model.Id = (int)value;
                    break;
                case "PagePowerSignPublic_Id":
                    model.PagePowerSignPublic_Id = (int)value;
                    break;
                case "CName":
                    model.CName = (string)value;
                    break;
                case "EName":
                    model.EName = (string)value;
                    break;
                case "MenuInfo_Id":
                    model.MenuInfo_Id = (int)value;
                    break;
                default:
                    break;
            }
        }
	#endregion


        #region 查询操作

        /// <summary>
        /// 简单查询满足条件的记录数
        /// </summary>
        public int GetRecordCount()
        {
            // With caching on, the count is the size of the cached list (0 when it is null), which
            // also reloads the list if it has expired; otherwise SelectHelper counts rows with no
            // conditions.
            if (CommonBll.IsUseCache())
            {
                IList<PagePowerSign> list = GetList(true);
                return list == null ? 0 : list.Count();
            }
            else
            {
                SelectHelper helper = new SelectHelper();
                return helper.GetRecordCount<Solution.DataAccess.DataModel.PagePowerSign>(null, false);
            }
        }

        /// <summary>
        /// 通过拼接SQL查询满足条件的记录数
        /// </summary>
        /// <param name="wheres">查询过滤条件集合</param>
        public int GetRecordCount(List<SqlqueryCondition> wheres)
        {
            // Counts in the database with the given condition list, whatever the cache setting is.
            SelectHelper helper = new SelectHelper();
            return helper.GetRecordCount<Solution.DataAccess.DataModel.PagePowerSign>(wheres, false);
        }

        /// <summary>
        /// 使用Linq to SubSonic查询满足条件的记录数
        /// </summary>
        /// <param name="expression">Lambda表达式</param>
        public int GetRecordCount(Expression<Func<Solution.DataAccess.DataModel.PagePowerSign, bool>> expression)
        {
            // Builds a SubSonic Select over the table, filters it by expression and returns the
            // row count.
            return new Select().From<Solution.DataAccess.DataModel.PagePowerSign>().Where(expression).GetRecordCount();
        }


        /// <summary>
        /// 使用lambda表达式获取缓存集合
        /// </summary>        
        /// <param name="expression">lambda表达式</param>
        public IList<PagePowerSign> Find(Expression<Func<PagePowerSign, bool>> expression)
        {
            // Filters the cached list with LINQ to Objects; a null cache and an empty result both
            // return null rather than an empty list, so callers must null-check.
            IList<PagePowerSign> list = GetList(true);
            if (list == null)
            {
                return null;
            }
            var query = list.AsQueryable().Where(expression);
            if (!query.Any())
            {
                return null;
            }
            return query.ToList();
        }

        /// <summary>
        /// 判断某个主键的记录是否存在
        /// </summary>    
        public bool Exist(int id)
        {
            // Ids of zero or below are reported as absent without any lookup.
            if (id <= 0)
            {
                return false;
            }
            // With caching on, the cached list answers; otherwise SubSonic Exists queries the
            // table.
            if (CommonBll.IsUseCache())
            {
                return Exist(x => x.Id== id);
            }
            else
            {
                return Solution.DataAccess.DataModel.PagePowerSign.Exists(x => x.Id == id);
            }
        }


        /// <summary>
        /// 判断一个表达式目录树的记录是否存在
        /// </summary>
        public bool Exist(Expression<Func<PagePowerSign, bool>> expression)
        {
            // A null cached list reports false; otherwise Any runs the predicate over the cached
            // entries.
            IList<PagePowerSign> list = GetList(true);
            if (list == null)
                return false;
            return list.AsQueryable().Any(expression);     
        }


        /// <summary>
        /// 通过SQl通用方法查询数据 返回DataTable
        /// </summary>
        public DataTable GetDataTable(bool norepeat = false, int top = 0, List<string> columns = null, int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null, List<string> sorts = null)
        {
            // Passes all paging, column, filter and sort options straight to SelectHelper; on
            // failure it logs and returns null, and GetFieldValue(colName, string) calls it with
            // every argument left at its default.
            try
            {
                SelectHelper helper = new SelectHelper();
                return helper.SelectDataTable<Solution.DataAccess.DataModel.PagePowerSign>(norepeat, top, columns, pageIndex, pageSize, wheres, sorts);
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("获取PagePowerSign表记录时出现异常", ex);
                return null;
            }
        }


        #region 分页


        /// <summary>
        /// 获取分页十数据
        /// </summary>
        /// <param name="grid">表格对象</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="wheres">条件</param>
        public void BindGrid(Grid grid, int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null, List<string> sorts = null)
        {
            // Times the whole binding; the elapsed time is stored in the session even when an
            // exception was logged.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                // Counts first, so an empty result clears the grid rows and skips the page query
                // entirely.
                grid.RecordCount = this.GetRecordCount(wheres);
	            if (grid.RecordCount == 0)
                {
                    grid.Rows.Clear();
                    return;
                }
                // Fetches only the requested page, using the same conditions as the count plus the
                // sort list.
                grid.DataSource = this.GetDataTable(false, 0, null, pageIndex, pageSize, wheres, sorts);
                grid.DataBind();
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("获取用户操作日志表记录时出现异常", ex);
            }
            sw.Stop();
            // Needs an active HttpContext with session state; 1234 elapsed milliseconds become
            // 1234 / 1000.0 = 1.234 seconds, stored as a string.
            HttpContext.Current.Session["SpendingTime"] = (sw.ElapsedMilliseconds / 1000.0).ToString();
        }

        /// <summary>
        /// 获取分页十数据
        /// </summary>
        /// <param name="grid">表格对象</param>
        /// <param name="parentValue">父ID值</param>        
        /// <param name="wheres">条件</param>
        /// <param name="parentId">父ID列名称</param>  
        public void BindGrid(Grid grid, int parentValue, List<SqlqueryCondition> wheres = null, List<string> sorts = null, string parentId = "ParentId")
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {

                // Loads all matching rows unpaged, passes them to DataTableHelper.DataTableTidyUp
                // with the Id column, the parentId column name and parentValue, and binds what it
                // returns.
                DataTable dt = this.GetDataTable(false, 0, null, 0, 0, wheres, sorts);
                grid.DataSource = DataTableHelper.DataTableTidyUp(dt, "Id", parentId, parentValue);
                grid.DataBind();
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("绑定表格时出现异常", ex);
            }
            sw.Stop();
            HttpContext.Current.Session["SpendingTime"] = (sw.ElapsedMilliseconds / 1000.0).ToString();
        }

	      /// <summary>
        /// 获取分页十数据（提供简化版）
        /// </summary>
        /// <param name="grid">表格对象</param>
        /// <param name="parentValue">父ID值</param>        
        /// <param name="wheres">条件</param>
        /// <param name="parentId">父ID列名称</param>  
        public void BindGrid(Grid grid, int parentValue, List<string> sorts = null, string parentId = "ParentId")
	      {
	          // Forwards with no filter conditions, keeping the sort list and parent column name.
	          this.BindGrid(grid, parentValue, null, sorts, parentId);
	      }
	      #endregion
	

        #endregion


        #region 增删改操作



        #region 通用方法


        /// <summary>
        /// 保存记录
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="model">实体对象</param>
        /// <param name="isCache">是否更改缓存</param>
        public void Save(Page page, Solution.DataAccess.DataModel.PagePowerSign model, bool isCache=true)
        {
            try
            {
                // A zero Id marks a new record; it is read before Save so the log says whether the
                // call added or edited, while the logged Id is read after Save.
                bool isAdd = model.Id == 0;
                model.Save();
                if (CommonBll.IsUseCache() && isCache)
                {
                    // Refreshes the cached copy from the saved row, replacing any entry with the
                    // same Id.
                    SetModelForCache(model);
                }
                UseLogBll.GetInstence().Save(page, "{0}" + (isAdd ? "添加" : "编辑") + "PagePowerSign记录成功，ID为【" + model.Id + "】");
            }
            catch (Exception ex)
            {
                string msg = "执行PagePowerSignBll.Save()函数出错！";
                CommonBll.WriteLog(msg, ex);
                // After logging, the exception is rethrown so the caller still sees the failure;
                // the cache and log steps are skipped when Save throws.
                throw;
            }
        }

	      /// <summary>
        /// 删除记录（使用对象模型）
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="id">主键id</param>
        public void Delete(Page page, int id)
        {
            // The id is an int, so the SQL text holds only a number; the database row goes first,
            // then the cache entry, then the log.
            string sql = string.Format(@"delete from {0} where {1} = {2}", PagePowerSignTable.TableName, PagePowerSignTable.Id, id);

            DeleteHelper delHelper = new DeleteHelper();
            delHelper.Delete(sql);
            if (CommonBll.IsUseCache())
            {
                // Removes only that Id from the cached list, and no reload follows.
                DelCache(id);
            }


            UseLogBll.GetInstence().Save(page, @"{0}删除了PagePowerSign表id为【" + id + "】的记录！");
        }


        /// <summary>
        /// 删除记录（批量删除）
        /// </summary>
        /// <param name="page">当前操作的页面</param> 
        /// <param name="id">主键id</param>
        public void Delete(Page page, int[] id)
        {
            // A null or empty array returns before any SQL, cache or log work.
            if (id == null || id.Length == 0) return;
            // Example: ids {3, 5, 8} give allIds "3,5,8" and a delete with Id in (3,5,8); the same
            // text goes into the log.
            string allIds = string.Join(",", id);
            string sql = string.Format(@"delete from {0} where {1} in ({2})", PagePowerSignTable.TableName, PagePowerSignTable.Id, allIds);
            DeleteHelper delHelper = new DeleteHelper();
            delHelper.Delete(sql);
            if (CommonBll.IsUseCache())
            {
                // Each id is removed from the cached list one at a time through
                // DelCache(IEnumerable).
                DelCache(id.ToList());
            }
            UseLogBll.GetInstence().Save(page, @"{0}删除了PagePowerSign表id为【" + allIds + "】的记录！");
        }


        /// <summary>
        /// 删除记录（根据条件表达式）使用此方法必须自己刷新缓存
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="expression">Lambda表达式</param> 
        public void Delete(Page page, Expression<Func<Solution.DataAccess.DataModel.PagePowerSign, bool>> expression)
        {
            // The expression deletes through SubSonic, so the cache cannot tell which rows went;
            // it is dropped and rebuilt straight away.
            Solution.DataAccess.DataModel.PagePowerSign.Delete(expression);
            if (CommonBll.IsUseCache())
            {
                 DelAllCache();
                 // Calling GetList right after DelAllCache reloads the list and stores a new date,
                 // so the next reader finds it already filled.
                 GetList();
            }
            UseLogBll.GetInstence().Save(page, @"{0}删除了PagePowerSign表记录！");
        }


        /// <summary>
        /// 通用的更新排序列的逻辑
        /// </summary>
        public bool UpdateSort(Page page, Grid grid1, string tbxSortId, string sortIdName = "SortId")
        {
            // CommonBll.UpdateSort does the database work for this table's sort column keyed by
            // Id; only when it succeeds is the cache rebuilt and the change logged, and otherwise
            // false is returned with nothing else done.
            if (CommonBll.UpdateSort(page, grid1, tbxSortId, "PagePowerSign", sortIdName, "Id"))
            {
                if (CommonBll.IsUseCache())
                {
                    DelAllCache();
                    GetList();
                }
                UseLogBll.GetInstence().Save(page, @"{0}更新了PagePowerSign表排序！");
                return true;
            }
            return false;
        }

        /// <summary>
        /// 自动排序
        /// </summary>
        public bool UpdateAutoSort(Page page, string strWhere = "", bool isExistsMoreLv = false, int pid = 0, string fieldName = "SortId", string fieldParentId = "ParentId")
        {
            // Same pattern around CommonBll.AutoSort, which receives the optional where text, the
            // multi-level flag, the parent id and the column names unchanged.
            if (CommonBll.AutoSort("Id", "PagePowerSign", strWhere, isExistsMoreLv, pid, fieldName, fieldParentId))
            {
                if (CommonBll.IsUseCache())
                {
                    DelAllCache();
                    GetList();
                }
                UseLogBll.GetInstence().Save(page, @"{0}对PagePowerSign表进行了自动排序操作！");
                return true;
            }
            return false;
        }

        #endregion


        #region 获取单个字段值

        /// <summary>
        /// 根据主键获取指定字段值(必须按Id主键进行查询)
        /// </summary>
        /// <param name="id">主键ID</param>        
        /// <param name="colName">字段名称</param>
        /// <param name="isCache">是否查询缓存</param>
        public object GetFieldValue(int id, string colName, bool isCache = true)
        {
            // Passes a null condition column, which the general overload replaces with the key
            // column.
            return GetFieldValue(colName, null, id, isCache);
        }

        /// <summary>
        /// 根据某个字段获取指定字段值
        /// </summary>
        /// <param name="colName">字段名称</param>
        /// <param name="conditionColName">条件列名</param>
        /// <param name="value">值</param>
        /// <param name="isCache">是否查询缓存</param>
        public object GetFieldValue(string colName, string conditionColName, object value, bool isCache = true)
        {
            // An empty condition column defaults to PagePowerSignTable.Id, so key lookups need no
            // column name.
            if (string.IsNullOrEmpty(conditionColName))
                conditionColName = PagePowerSignTable.Id;
            if (isCache)
            {
                // If isCache is true but caching is switched off, the same call is repeated with
                // isCache false, which takes the SQL path.
                if (CommonBll.IsUseCache())
                {
                    PagePowerSign model = null;
                    if (string.IsNullOrEmpty(conditionColName))
                    {
                        model = GetModelForCache(ConvertHelper.Cint0(value));
                        return GetFieldValue(model, conditionColName);
                    }
                    // When the condition is the key column, the value is converted with
                    // ConvertHelper.Cint0 because the key case in GetModelForCache casts value to
                    // int; other columns pass value unchanged.
                    model = GetModelForCache(conditionColName, conditionColName == PagePowerSignTable.Id ? ConvertHelper.Cint0(value) : value);
                    return GetFieldValue(model, colName);
                }
                return GetFieldValue(colName, conditionColName, value, false);
            }
            // Database path: one equality condition on conditionColName, handed to GetColumnsValue
            // together with colName.
            List<SqlqueryCondition> wheres = new List<SqlqueryCondition>();
            wheres.Add(new SqlqueryCondition(ConstraintType.And, conditionColName, Comparison.Equals, value, false, false));
            return GetFieldValue(colName, wheres);
        }
        /// <summary>
        /// 使用lambda表达式查询
        /// </summary>        
        public object GetFieldValue(string colName, Expression<Func<PagePowerSign, bool>> expression)
        {
            // Reads colName from the first cached entry matching the predicate; there is no
            // database fallback, so a miss returns null.
            return GetFieldValue(GetModelForCache(expression), colName);
        }

        /// <summary>
        /// 根据某个字段获取指定字段值
        /// </summary>
        /// <param name="colName">字段名称</param>
        /// <param name="wheres">条件语句 例如 wheres = "UserName='zhangsan' and UserPwd='123456'";此处等同于SQL语句中的Where查询条件限制语句</param>
        public object GetFieldValue(string colName, string wheres)
        {
            try
            {
                // Loads the table through GetDataTable with default arguments, then
                // DataTableHelper.DataTable_Find_Value applies the where text to that DataTable
                // and returns colName.
                return DataTableHelper.DataTable_Find_Value(this.GetDataTable(), wheres, colName); 
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("查询数据出现异常", ex);
            }
            return null;
        }


        /// <summary>
        /// 根据条件集合查询某个字段值
        /// </summary>
        /// <param name="colName">查询字段</param>
        /// <param name="wheres">条件语句</param>
        public object GetFieldValue(string colName, List<SqlqueryCondition> wheres)
        {
            SelectHelper helper = new SelectHelper();
            // Queries through SelectHelper regardless of the cache setting.
            return helper.GetColumnsValue<Solution.DataAccess.DataModel.PagePowerSign>(colName, wheres, null);
        }


        /// <summary>
        /// 根据对象模型获取指定字段值
        /// </summary>
        /// <param name="model">对象模型</param>
        /// <param name="colName">字段名称</param>
        private object GetFieldValue(PagePowerSign model, string colName)
        {
            // Maps a column name to the model property; a null model, an empty name or an unknown
            // name gives null, and the numeric columns come back boxed.
            if (model == null || string.IsNullOrEmpty(colName))
                return null;
            switch (colName)
            {
                case "Id"://主键
                    return model.Id;
                case "PagePowerSignPublic_Id":
                    return model.PagePowerSignPublic_Id;
                case "CName":
                    return model.CName;
                case "EName":
                    return model.EName;
                case "MenuInfo_Id":
                    return model.MenuInfo_Id;
                default:
                    return null;
            }
        }
        #endregion




        #region 修改记录

        /// <summary>
        /// 修改记录（修改集合中的全部记录）(必须是非条件的限制比如id = ?)
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="dic">更改的值</param>
        /// <param name="wheres">条件</param>
        /// <param name="content"></param>
        public void UpdateValue(Page page, Dictionary<string, object> dic, List<SqlqueryCondition> wheres = null, string content = "", bool isCache = true)
        {
            // Updates every row matching wheres in one call; because the affected rows are unknown
            // here, the whole cache is dropped and reloaded when isCache is set.
            UpdateHelper helper = new UpdateHelper();
            helper.Update<Solution.DataAccess.DataModel.PagePowerSign>(dic, wheres);
            if (isCache && CommonBll.IsUseCache())
            {
                DelAllCache();
                GetList();
            }
            // An empty content logs the default text; otherwise content is logged as given.
            if (string.IsNullOrEmpty(content))
            {
                UseLogBll.GetInstence().Save(page, content != "" ? content : "{0}修改了PagePowerSign表记录。");
            }
            else
            {
                UseLogBll.GetInstence().Save(page, content);
            }
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="id">主键，等同于where条件 PagePowerSignTable.Id = KeyValue</param>
        /// <param name="dic">更改的值</param>
        /// <param name="content"></param>
        public void UpdateValue(Page page, int id, Dictionary<string, object> dic, string content = "", bool isCache = true)
        {
            // The default log text is built before anything else; example: id 7 with empty content
            // yields the default message with 7 as the key value.
            content = content != "" ? content : "{0}修改了PagePowerSign表主键Id值为" + id + "的记录。";
            List<SqlqueryCondition> wheres = null;
            // Only a positive id produces a key condition; for zero or below, wheres stays null
            // and is passed on as null.
            if (id > 0)
            {
                wheres = new List<SqlqueryCondition>();
                wheres.Add(new SqlqueryCondition(ConstraintType.And, PagePowerSignTable.Id, Comparison.Equals, id, false, false));
            }
            // The cached copy is edited before the database update: SetModelValue changes the
            // found entry in place and SetModelForCache re-adds it by Id. A row found only in the
            // database is added this way, and if none is found the whole cache is dropped.
            if (isCache && CommonBll.IsUseCache())
            {
                PagePowerSign model = GetModelForCache(id);
                SetModelValue(model, dic);
                if (model != null) SetModelForCache(model); else DelAllCache();
            }
            // Passes isCache false so the general overload does not drop and reload the cache that
            // was just patched.
            UpdateValue(page, dic, wheres, content, false);
        }


        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="id">主键，等同于where条件 PagePowerSignTable.Id = KeyValue</param> 
        /// <param name="columnName">列名</param>
        /// <param name="columnValue">列值</param>
        /// <param name="content"></param>
        public void UpdateValue(Page page, int id, string columnName, object columnValue, string content = "", bool isCache = true)
        {
            // Wraps the single column in a dictionary and forwards it; the default log text names
            // the column and its new value.
            content = content != "" ? content : "{0}修改了PagePowerSign表主键Id值为" + id + "的记录，将" + columnName + "字段值修改为" + columnValue;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(columnName, columnValue);
            UpdateValue(page, id, dic, content, isCache);
        }



        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="id">主键，等同于where条件 PagePowerSignTable.Id = KeyValue</param>
        /// <param name="columnName1">列名</param>
        /// <param name="columnValue1">列值</param>
        /// <param name="columnName2">列名2</param>
        /// <param name="columnValue2">列值2</param>
        /// <param name="content"></param>
        public void UpdateValue(Page page, int id, string columnName1, object columnValue1, string columnName2, object columnValue2, string content = "", bool isCache = true)
        {
            // Same as the one-column form but with two entries; Dictionary.Add throws if both
            // column names are equal.
            content = content != "" ? content : "{0}修改了PagePowerSign表主键Id值为" + id + "的记录，将" + columnName1 + "字段值修改为" + columnValue1 + "，" + columnName2 + "字段值修改为" + columnValue2;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(columnName1, columnValue1);
            dic.Add(columnName2, columnValue2);
            UpdateValue(page, id, dic, content, isCache);
        }


        #endregion


        #region 自动生成外键表对应的方法

        #region 方法：PagePowerSignPublic表(主键：Id) --> PagePowerSign表(外键：PagePowerSignPublic_Id)


        #region 1.1.删除记录
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="id">外键id</param>
        public void DeleteByPagePowerSignPublic_Id(Page page, int id)
        {
            // Deletes every row whose PagePowerSignPublic_Id equals id, then removes all cached
            // entries with that foreign key by predicate.
            string sql = string.Format(@"delete from {0} where {1} = {2}", PagePowerSignTable.TableName, PagePowerSignTable.PagePowerSignPublic_Id, id);
            DeleteHelper delHelper = new DeleteHelper();
            delHelper.Delete(sql);
            if (CommonBll.IsUseCache())
            {
                DelCache(x => x.PagePowerSignPublic_Id == id);
            }
            UseLogBll.GetInstence().Save(page, @"{0}删除了PagePowerSign表PagePowerSignPublic_Id值为【" + id + "】的记录！");
        }




        /// <summary>
        /// 删除记录（批量删除）
        /// </summary>
        /// <param name="page">当前操作的页面</param> 
        /// <param name="id">外键id</param>
        public void DeleteByPagePowerSignPublic_Id(Page page, int[] id)
        {
            if (id == null || id.Length == 0) return;
            string allIds = string.Join(",", id);
            // Example: ids {2, 4} build a delete with PagePowerSignPublic_Id in (2,4), and the
            // cache is then cleared with one predicate pass per id.
            string sql = string.Format(@"delete from {0} where {1} in ({2})", PagePowerSignTable.TableName, PagePowerSignTable.PagePowerSignPublic_Id, allIds);
            DeleteHelper delHelper = new DeleteHelper();
            delHelper.Delete(sql);
            if (CommonBll.IsUseCache())
            {
                var ids = id.ToList();
                foreach (int i in ids)
                {
                    // Each call scans the cached list once, so n ids cost n full passes over it.
                    DelCache(x => x.PagePowerSignPublic_Id == i);
                }
            }
            UseLogBll.GetInstence().Save(page, @"{0}删除了PagePowerSign表PagePowerSignPublic_Id值为【" + allIds + "】的记录！");
        }


        #endregion

        #region 1.2.修改记录

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="PagePowerSignPublic_Id">外键PagePowerSignPublic_Id</param>
        /// <param name="dic">更改的值</param>
        /// <param name="content"></param>
        public void UpdateValue_For_PagePowerSignPublic_Id(Page page, int PagePowerSignPublic_Id, Dictionary<string, object> dic, string content = "", bool isCache = true)
        {
            content = content != "" ? content : "{0}修改了PagePowerSign表外键PagePowerSignPublic_Id值为" + PagePowerSignPublic_Id + "的所有记录。";
            // Targets all rows with the given foreign key and reuses the general update, which
            // rebuilds the whole cache when isCache is set.
            List<SqlqueryCondition> wheres = new List<SqlqueryCondition>() {   new SqlqueryCondition(ConstraintType.And, PagePowerSignTable.PagePowerSignPublic_Id, Comparison.Equals, PagePowerSignPublic_Id, false, false) };
            UpdateValue(page, dic, wheres, content, isCache);
        }



        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="PagePowerSignPublic_Id">外键PagePowerSignPublic_Id</param>
        /// <param name="columnName">列名</param>
        /// <param name="columnValue">列值</param>
        /// <param name="content"></param>
        public void UpdateValue_For_PagePowerSignPublic_Id(Page page, int PagePowerSignPublic_Id, string columnName, object columnValue, string content = "", bool isCache = true)
        {
            // A single column is forwarded as a one-entry dictionary, with a default log text
            // naming it.
            content = content != "" ? content : "{0}修改了PagePowerSign表外键PagePowerSignPublic_Id值为" + PagePowerSignPublic_Id + "的所有记录，将" + columnName + "字段值修改为" + columnValue;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(columnName, columnValue);
            UpdateValue_For_PagePowerSignPublic_Id(page, PagePowerSignPublic_Id, dic, content, isCache);
        }



        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="PagePowerSignPublic_Id">外键PagePowerSignPublic_Id</param>
        /// <param name="columnName1">列名</param>
        /// <param name="columnValue1">列值</param>
        /// <param name="columnName2">列名2</param>
        /// <param name="columnValue2">列值2</param>
        /// <param name="content"></param>
        public void UpdateValue_For_PagePowerSignPublic_Id(Page page, int PagePowerSignPublic_Id, string columnName1, object columnValue1, string columnName2, object columnValue2, string content = "", bool isCache = true)
        {
            // Two columns are forwarded as a dictionary; equal names make Dictionary.Add throw.
            content = content != "" ? content : "{0}修改了PagePowerSign表外键PagePowerSignPublic_Id值为" + PagePowerSignPublic_Id + "的所有记录，将" + columnName1 + "字段值修改为" + columnValue1 + "，" + columnName2 + "字段值修改为" + columnValue2;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(columnName1, columnValue1);
            dic.Add(columnName2, columnValue2);
            UpdateValue_For_PagePowerSignPublic_Id(page, PagePowerSignPublic_Id, dic, content, isCache);
        }


        #endregion

        #region 1.3.单个字段

        /// <summary>
        /// 根据[PagePowerSignPublic]表id值获取CName
        /// </summary>
        public string GetCName(Page page, int pkValue, bool isCache = true)
        {
            // Looks up by this table's own Id, cache first with the database as fallback; a
            // missing record yields an empty string rather than null.
            if (isCache && CommonBll.IsUseCache())
            {
                var model = GetModelForCache(pkValue);
                return model == null ? "" : model.CName;
            }
            // Without caching, a single SubSonic query by Id is run.
            var m = Solution.DataAccess.DataModel.PagePowerSign.SingleOrDefault(x => x.Id == pkValue);
            return m == null ? "" : m.CName;
        }

        /// <summary>
        /// 根据[PagePowerSignPublic]表id值获取EName
        /// </summary>
        public string GetEName(Page page, int pkValue, bool isCache = true)
        {
            // Same lookup as GetCName, but it returns EName.
            if (isCache && CommonBll.IsUseCache())
            {
                var model = GetModelForCache(pkValue);
                return model == null ? "" : model.EName;
            }
            var m = Solution.DataAccess.DataModel.PagePowerSign.SingleOrDefault(x => x.Id == pkValue);
            return m == null ? "" : m.EName;
        }


        #endregion


        #endregion


        #region 方法：MenuInfo表(主键：Id) --> PagePowerSign表(外键：MenuInfo_Id)


        #region 1.1.删除记录
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="id">外键id</param>
        public void DeleteByMenuInfo_Id(Page page, int id)
        {
            // Same scheme as the PagePowerSignPublic_Id delete, keyed on MenuInfo_Id, with the
            // cache trimmed by predicate.
            string sql = string.Format(@"delete from {0} where {1} = {2}", PagePowerSignTable.TableName, PagePowerSignTable.MenuInfo_Id, id);
            DeleteHelper delHelper = new DeleteHelper();
            delHelper.Delete(sql);
            if (CommonBll.IsUseCache())
            {
                DelCache(x => x.MenuInfo_Id == id);
            }
            UseLogBll.GetInstence().Save(page, @"{0}删除了PagePowerSign表MenuInfo_Id值为【" + id + "】的记录！");
        }




        /// <summary>
        /// 删除记录（批量删除）
        /// </summary>
        /// <param name="page">当前操作的页面</param> 
        /// <param name="id">外键id</param>
        public void DeleteByMenuInfo_Id(Page page, int[] id)
        {
            if (id == null || id.Length == 0) return;
            string allIds = string.Join(",", id);
            // Example: ids {1, 9} give MenuInfo_Id in (1,9) both in the SQL and in the log text.
            string sql = string.Format(@"delete from {0} where {1} in ({2})", PagePowerSignTable.TableName, PagePowerSignTable.MenuInfo_Id, allIds);
            DeleteHelper delHelper = new DeleteHelper();
            delHelper.Delete(sql);
            if (CommonBll.IsUseCache())
            {
                var ids = id.ToList();
                foreach (int i in ids)
                {
                    // One predicate pass over the cached list per foreign-key value.
                    DelCache(x => x.MenuInfo_Id == i);
                }
            }
            UseLogBll.GetInstence().Save(page, @"{0}删除了PagePowerSign表MenuInfo_Id值为【" + allIds + "】的记录！");
        }


        #endregion

        #region 1.2.修改记录

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="MenuInfo_Id">外键MenuInfo_Id</param>
        /// <param name="dic">更改的值</param>
        /// <param name="content"></param>
        public void UpdateValue_For_MenuInfo_Id(Page page, int MenuInfo_Id, Dictionary<string, object> dic, string content = "", bool isCache = true)
        {
            content = content != "" ? content : "{0}修改了PagePowerSign表外键MenuInfo_Id值为" + MenuInfo_Id + "的所有记录。";
            // All rows with this MenuInfo_Id are updated through the general UpdateValue, which
            // rebuilds the cache when isCache is set.
            List<SqlqueryCondition> wheres = new List<SqlqueryCondition>() {   new SqlqueryCondition(ConstraintType.And, PagePowerSignTable.MenuInfo_Id, Comparison.Equals, MenuInfo_Id, false, false) };
            UpdateValue(page, dic, wheres, content, isCache);
        }



        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="MenuInfo_Id">外键MenuInfo_Id</param>
        /// <param name="columnName">列名</param>
        /// <param name="columnValue">列值</param>
        /// <param name="content"></param>
        public void UpdateValue_For_MenuInfo_Id(Page page, int MenuInfo_Id, string columnName, object columnValue, string content = "", bool isCache = true)
        {
            // A single column is forwarded as a one-entry dictionary with a default log text.
            content = content != "" ? content : "{0}修改了PagePowerSign表外键MenuInfo_Id值为" + MenuInfo_Id + "的所有记录，将" + columnName + "字段值修改为" + columnValue;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(columnName, columnValue);
            UpdateValue_For_MenuInfo_Id(page, MenuInfo_Id, dic, content, isCache);
        }



        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="page">当前操作的页面</param>
        /// <param name="MenuInfo_Id">外键MenuInfo_Id</param>
        /// <param name="columnName1">列名</param>
        /// <param name="columnValue1">列值</param>
        /// <param name="columnName2">列名2</param>
        /// <param name="columnValue2">列值2</param>
        /// <param name="content"></param>
        public void UpdateValue_For_MenuInfo_Id(Page page, int MenuInfo_Id, string columnName1, object columnValue1, string columnName2, object columnValue2, string content = "", bool isCache = true)
        {
            // Two columns are forwarded as a dictionary; equal names make Dictionary.Add throw.
            content = content != "" ? content : "{0}修改了PagePowerSign表外键MenuInfo_Id值为" + MenuInfo_Id + "的所有记录，将" + columnName1 + "字段值修改为" + columnValue1 + "，" + columnName2 + "字段值修改为" + columnValue2;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(columnName1, columnValue1);
            dic.Add(columnName2, columnValue2);
            UpdateValue_For_MenuInfo_Id(page, MenuInfo_Id, dic, content, isCache);
        }


        #endregion

        #region 1.3.单个字段






        #endregion


        #endregion

        #endregion


        #endregion


    }
}
