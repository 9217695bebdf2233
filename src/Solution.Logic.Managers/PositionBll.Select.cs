/*
 * Reads Position data for the business layer, centred on a cached list of Model.Position objects.
 * GetList(true) is the one way into the cache: it clears an expired cache, fills an empty one from
 * the database through GetList(false), and returns the stored list. GetModel, GetModelForCache,
 * Find, Exist and GetRecordCount then search that list with LINQ, and several lookups fall back to
 * a database query when the cache has no match. The Transform overloads copy field by field
 * between the data-model entity and the Model class, SetModelValue writes one named column into a
 * model, and the DataTable and grid methods query the database directly for paging and display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web.UI;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Collections;
using FineUI;
using DotNet.Utilities;
using SubSonic.Query;
using Solution.DataAccess.DataModel;
using Solution.DataAccess.Model;
using Solution.DataAccess.DbHelper;
using Solution.DataAccess.DbHelper.ConditionFun;
using Model = Solution.DataAccess.Model;

namespace Solution.Logic.Managers
{
    /// <summary>
    /// Position表业务逻辑类--数据查询
    /// </summary>
    public partial class PositionBll : LogicBase
    {
        #region 根据条件获取表记录,获取list<Model>
        /// <summary>
        /// 根据条件获取表记录,若isCache为true则从缓存获取有效数据
        /// </summary>
        /// <param name="isCache">是否从缓存中获取有效字段，若为flase则从数据库中查询</param>
        /// <returns></returns>
        public IList<Model.Position> GetList(bool isCache = true)
        {
            try
            {
                // Both the global switch and isCache must be true; otherwise control drops to the
                // database query below.
                if (CommonBll.IsUseCache() && isCache)
                {
                    // An expired timestamp clears both cache keys, so the GetCache call just after
                    // returns null and forces a reload.
                    if (CommonBll.CheckCacheIsExpired(const_CacheKey_Date))
                    {
                        DelAllCache();
                    }

                    object cacheData = CacheHelper.GetCache(const_CacheKey);
                    if (cacheData == null)
                    {
                        // GetList(false) skips the cache branch and queries the database, so the
                        // recursion goes only one level deep.
                        IList<Model.Position> list = this.GetList(false);  //从数据库中查询符合条件的记录
                        CacheHelper.SetCache(const_CacheKey, list);
                        // The load time is stored under the date key, the same key
                        // CheckCacheIsExpired is given on the next call.
                        CacheHelper.SetCache(const_CacheKey_Date, DateTime.Now);
                        // A null result from the database path is returned as it is.
                        return list;
                    }
                    else
                    {
                        // The cached object is cast back to IList<Model.Position>; the
                        // cache-editing methods of this class change the list they get here.
                        return (IList<Model.Position>)cacheData;
                    }
                }

                IList<Model.Position> model = null;
                // GetExpression from the base class may supply a filter; when it gives null, every
                // row is loaded.
                Expression<Func<DataAccess.DataModel.Position, bool>> expression = this.GetExpression<DataAccess.DataModel.Position>();
                if (expression == null)
                {
                    var temp = DataAccess.DataModel.Position.All();
                    model = (temp == null ? null : Transform(temp.ToList()));
                }
                else
                {
                    var temp = DataAccess.DataModel.Position.Find(expression);
                    model = (temp == null ? null : Transform(temp));
                }
                return model;
            }
            catch (Exception ex)
            {
                // Any exception, from the cache or the database, is logged and returns null, so
                // callers must handle a null list.
                CommonBll.WriteLog("从IIS缓存中获取Position表记录时出现异常", ex);
                return null;
            }
        }
        #endregion

        #region 根据ID获取缓存记录
        /// <summary>
        /// 根据Id获取记录，若IsCache为true则从缓存中获取，若为false则从数据库中查询
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="isCache">是否从缓存中获取，若为false则获取数据库中符合条件的记录，</param>
        /// <returns></returns>
        public Model.Position GetModel(long id, bool isCache = true)
        {
            if (CommonBll.IsUseCache() && isCache)
            {
                IList<Model.Position> list = this.GetList(true);
                if (list == null)
                {
                    return null;
                }
                // SingleOrDefault throws if the cached list holds two entries with the same Id,
                // and that exception is not caught here.
                return list.SingleOrDefault<Model.Position>(x => x.Id == id);
            }
            else
            {
                // The database row is copied into a new Model.Position, so editing the result does
                // not affect the cache.
                var model = DataAccess.DataModel.Position.SingleOrDefault(x => x.Id == id);
                if (model == null)
                {
                    return null;
                }
                return Transform(model);
            }
        }
        #endregion

        #region 缓存数据获取
        /// <summary>
        /// 根据Id获取缓存数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Model.Position GetModelForCache(long id)
        {
            try
            {
                // The lambda overload scans the cached list from GetList(true) and returns the
                // first entry with this Id.
                Model.Position model = this.GetModelForCache(x => x.Id == id); //先从缓存中获取数据
                if (model == null)
                {
                    //从缓存中获取不到数据，则从数据库中查询
                    var item = DataAccess.DataModel.Position.SingleOrDefault(x => x.Id == id);
                    if (item == null)
                    {
                        return null;
                    }
                    // A record found only in the database is returned but not added to the cache,
                    // so the next lookup queries the database again.
                    model = Transform(item);
                    return model;
                }
                else
                {
                    return model;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into null, the same result as a missing record.
                CommonBll.WriteLog("从Redis缓存中获取Position表记录时出现异常", ex);
                return null;
            }

        }



        /// <summary>
        /// 从缓存中根据条件字段获取实体数据
        /// </summary>
        /// <param name="conditionColName">条件字段名称，缓存中找不到时从数据库中查询符合条件的实体数据</param>
        /// <param name="value"></param>
        /// <returns></returns>
        public Model.Position GetModelForCache(string conditionColName, object value)
        {
            try
            {
                IList<Model.Position> modelList = this.GetList(true);              //从缓存中获取实体数据
                Model.Position model = null;

                #region 获取查询条件
                Expression<Func<DataAccess.DataModel.Position, bool>> expression = null;
                // Each case searches the cache and also prepares an equivalent database expression
                // for the fallback; value is cast to the column's exact type, so a boxed long for
                // Id throws and the catch returns null.
                switch (conditionColName)
                {
                    case DataAccess.DataModel.PositionTable.Id:       //Position表-主键-职位ID
                        // Id uses SingleOrDefault; the other columns use FirstOrDefault and take
                        // the first cached match in list order.
                        model = modelList.SingleOrDefault<Model.Position>(x => x.Id == (int)value);
                        expression = x => x.Id == (int)value;
                        break;
                    case DataAccess.DataModel.PositionTable.Name:       //Position表-职位名称
                        model = modelList.FirstOrDefault<Model.Position>(x => x.Name == (string)value);
                        expression = x => x.Name == (string)value;
                        break;
                    case DataAccess.DataModel.PositionTable.Branch_Id:       //Position表-分公司ID
                        model = modelList.FirstOrDefault<Model.Position>(x => x.Branch_Id == (int)value);
                        expression = x => x.Branch_Id == (int)value;
                        break;
                    case DataAccess.DataModel.PositionTable.Branch_Code:       //Position表-分公司编号
                        model = modelList.FirstOrDefault<Model.Position>(x => x.Branch_Code == (string)value);
                        expression = x => x.Branch_Code == (string)value;
                        break;
                    case DataAccess.DataModel.PositionTable.Branch_Name:       //Position表-分公司名称
                        model = modelList.FirstOrDefault<Model.Position>(x => x.Branch_Name == (string)value);
                        expression = x => x.Branch_Name == (string)value;
                        break;
                    case DataAccess.DataModel.PositionTable.PagePower:       //Position表-页面权限
                        model = modelList.FirstOrDefault<Model.Position>(x => x.PagePower == (string)value);
                        expression = x => x.PagePower == (string)value;
                        break;
                    case DataAccess.DataModel.PositionTable.ControlPower:       //Position表-控件权限
                        model = modelList.FirstOrDefault<Model.Position>(x => x.ControlPower == (string)value);
                        expression = x => x.ControlPower == (string)value;
                        break;
                    case DataAccess.DataModel.PositionTable.IsSetBranchPower:       //Position表-是否设置了分公司权限
                        // value must be boxed as a byte here; a boxed int fails the unbox cast.
                        model = modelList.FirstOrDefault<Model.Position>(x => x.IsSetBranchPower == (byte)value);
                        expression = x => x.IsSetBranchPower == (byte)value;
                        break;
                    case DataAccess.DataModel.PositionTable.SetBranchCode:       //Position表-分公司权限编号
                        model = modelList.FirstOrDefault<Model.Position>(x => x.SetBranchCode == (string)value);
                        expression = x => x.SetBranchCode == (string)value;
                        break;
                    case DataAccess.DataModel.PositionTable.Manager_Id:       //Position表-更新用户ID
                        model = modelList.FirstOrDefault<Model.Position>(x => x.Manager_Id == (int)value);
                        expression = x => x.Manager_Id == (int)value;
                        break;
                    case DataAccess.DataModel.PositionTable.Manager_CName:       //Position表-更新用户姓名
                        model = modelList.FirstOrDefault<Model.Position>(x => x.Manager_CName == (string)value);
                        expression = x => x.Manager_CName == (string)value;
                        break;
                    case DataAccess.DataModel.PositionTable.UpdateDate:       //Position表-更新日期
                        model = modelList.FirstOrDefault<Model.Position>(x => x.UpdateDate == (DateTime)value);
                        expression = x => x.UpdateDate == (DateTime)value;
                        break;
                    // Unknown column names return null without any database query.
                    default:
                        return null;
                }
                #endregion

                if (model == null)
                {
                    //从缓存中获取不到数据，则从数据库中查询
                    var item = DataAccess.DataModel.Position.SingleOrDefault(expression);
                    // A record found only through the database fallback is returned but not added
                    // to the cache.
                    if (item == null)
                    {
                        return null;
                    }
                    model = Transform(item);
                    return model;
                }
                else
                {
                    return model;
                }




            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("从Redis缓存中获取Position表记录时出现异常", ex);
                return null;
            }
        }




        /// <summary>
        /// 从缓存中根据判断lambda表达式获取第一条记录(linq表达式)
        /// </summary>
        /// <returns></returns>
        public Model.Position GetModelForCache(Expression<Func<Model.Position, bool>> expression)
        {
            IList<Model.Position> list = this.GetList(true);              //从缓存中获取实体数据
            // A null expression returns the first cached entry, whichever it is.
            if (expression == null)
            {
                return (list == null ? null : list.FirstOrDefault());
            }
            // AsQueryable lets the Expression run against the in-memory list, and it stops at the
            // first entry that matches.
            return (list == null ? null : list.AsQueryable().FirstOrDefault(expression));
        }
        #endregion

        #region 将DataAccess.DataModel.Position List转成Solution.DataAccess.Model.Position List
        /// <summary>
        /// 将DataAccess.DataModel.Position转成Solution.DataAccess.Model.Position
        /// </summary>
        /// <param name="model">源model</param>
        /// <returns>Solution.DataAccess.Model.Position</returns>
        public Model.Position Transform(DataAccess.DataModel.Position model)
        {
            if (model == null) { return null; }

            // All twelve fields are copied into a new object, so the result is a separate instance
            // from the data-model entity.
            Model.Position target = new Model.Position()
            {
                Id = model.Id,//主键-职位ID
                Name = model.Name,//职位名称
                Branch_Id = model.Branch_Id,//分公司ID
                Branch_Code = model.Branch_Code,//分公司编号
                Branch_Name = model.Branch_Name,//分公司名称
                PagePower = model.PagePower,//页面权限
                ControlPower = model.ControlPower,//控件权限
                IsSetBranchPower = model.IsSetBranchPower,//是否设置了分公司权限
                SetBranchCode = model.SetBranchCode,//分公司权限编号
                Manager_Id = model.Manager_Id,//更新用户ID
                Manager_CName = model.Manager_CName,//更新用户姓名
                UpdateDate = model.UpdateDate,//更新日期
            };
            return target;
        }




        /// <summary>
        /// 将DataAccess.DataModel.Position转成Solution.DataAccess.Model.Position List
        /// </summary>
        /// <param name="sourceList">源List</param>
        /// <returns>List</returns>
        public IList<Model.Position> Transform(IList<DataAccess.DataModel.Position> sourceList)
        {
            List<Model.Position> list = new List<Model.Position>();
            // Each element goes through the single-item Transform, so a null element becomes a
            // null entry; sourceList itself must not be null.
            sourceList.ToList().ForEach(r => list.Add(Transform(r)));

            return list;
        }
        #endregion

        #region 将Model.Position转成DataAccess.DataModel.Position
        /// <summary>
        /// 将Model.Position转成DataAccess.DataModel.Position
        /// </summary>
        /// <param name="model">源model</param>
        /// <returns>DataAccess.DataModel.Position</returns>
        public DataAccess.DataModel.Position Transform(Model.Position model)
        {
            if (model == null) { return null; }

            // The reverse copy builds a new data-model entity with the same twelve field values,
            // separate from the cached model.
            DataAccess.DataModel.Position target = new DataAccess.DataModel.Position()
            {
                Id = model.Id,//主键-职位ID
                Name = model.Name,//职位名称
                Branch_Id = model.Branch_Id,//分公司ID
                Branch_Code = model.Branch_Code,//分公司编号
                Branch_Name = model.Branch_Name,//分公司名称
                PagePower = model.PagePower,//页面权限
                ControlPower = model.ControlPower,//控件权限
                IsSetBranchPower = model.IsSetBranchPower,//是否设置了分公司权限
                SetBranchCode = model.SetBranchCode,//分公司权限编号
                Manager_Id = model.Manager_Id,//更新用户ID
                Manager_CName = model.Manager_CName,//更新用户姓名
                UpdateDate = model.UpdateDate,//更新日期
            };
            return target;
        }




        /// <summary>
        /// 将Model.Position转成DataAccess.DataModel.Position List
        /// </summary>
        /// <param name="sourceList">源List</param>
        /// <returns>List</returns>
        public IList<DataAccess.DataModel.Position> Transform(IList<Model.Position> sourceList)
        {
            List<DataAccess.DataModel.Position> list = new List<DataAccess.DataModel.Position>();
            // Each element uses the single-item reverse Transform, so null elements stay null in
            // the result.
            sourceList.ToList().ForEach(r => list.Add(Transform(r)));

            return list;
        }
        #endregion


        #region 根据字典设置Model指定属性的值
        /// <summary>
        /// 根据字典设置Model指定属性的值
        /// </summary>
        /// <param name="model">Model</param>
        /// <param name="dic">字典，Key为Model中的属性名，Value为对应的数据</param>
        public void SetModelValue(Model.Position model, Dictionary<string, object> dic)
        {
            // A null model, as GetModelForCache returns on a miss, or a null dictionary leaves
            // everything unchanged.
            if (model == null || dic == null) { return; }

            foreach (KeyValuePair<string, object> key in dic)
            {
                // Each key is matched against the column constants in the switch below; keys that
                // match no case are ignored.
                SetModelValue(model, key.Key, key.Value);
            }
        }



        /// <summary>
        /// 根据字段名称指定Model中对应的字段值
        /// </summary>
        /// <param name="model">Model</param>
        /// <param name="colName">字段名称</param>
        /// <param name="value">字段值</param>
        public void SetModelValue(Model.Position model, string colName, object value)
        {
            if (model == null || string.IsNullOrEmpty(colName)) { return; }

            switch (colName)
            {
                case DataAccess.DataModel.PositionTable.Id:       //Position表-主键-职位ID
                    // Direct casts need the value boxed as the exact type, for example an int for
                    // Id; a long or a string throws InvalidCastException.
                    model.Id = (int)value;
                    break;
                case DataAccess.DataModel.PositionTable.Name:       //Position表-职位名称
                    model.Name = (string)value;
                    break;
                case DataAccess.DataModel.PositionTable.Branch_Id:       //Position表-分公司ID
                    model.Branch_Id = (int)value;
                    break;
                case DataAccess.DataModel.PositionTable.Branch_Code:       //Position表-分公司编号
                    model.Branch_Code = (string)value;
                    break;
                case DataAccess.DataModel.PositionTable.Branch_Name:       //Position表-分公司名称
                    model.Branch_Name = (string)value;
                    break;
                case DataAccess.DataModel.PositionTable.PagePower:       //Position表-页面权限
                    model.PagePower = (string)value;
                    break;
                case DataAccess.DataModel.PositionTable.ControlPower:       //Position表-控件权限
                    model.ControlPower = (string)value;
                    break;
                case DataAccess.DataModel.PositionTable.IsSetBranchPower:       //Position表-是否设置了分公司权限
                    // IsSetBranchPower is the one column passed through ConvertHelper.Ctinyint
                    // rather than a direct cast, so an int such as the one UpdateIsSetBranchPower
                    // puts in its dictionary is not unboxed as a byte.
                    model.IsSetBranchPower = DotNet.Utilities.ConvertHelper.Ctinyint(value);
                    break;
                case DataAccess.DataModel.PositionTable.SetBranchCode:       //Position表-分公司权限编号
                    model.SetBranchCode = (string)value;
                    break;
                case DataAccess.DataModel.PositionTable.Manager_Id:       //Position表-更新用户ID
                    model.Manager_Id = (int)value;
                    break;
                case DataAccess.DataModel.PositionTable.Manager_CName:       //Position表-更新用户姓名
                    model.Manager_CName = (string)value;
                    break;
                case DataAccess.DataModel.PositionTable.UpdateDate:       //Position表-更新日期
                    model.UpdateDate = (DateTime)value;
                    break;
            }
        }
        #endregion

        #region 根据条件获取表记录数
        /// <summary>
        /// 根据条件获取表记录数（优先从IIS缓存中查询符合条件的记录数，从IIS缓存中获取不到数据时则从数据库中查询）
        /// </summary>
        /// <returns></returns>
        public int GetRecordCount()
        {
            if (CommonBll.IsUseCache())
            {
                IList<Model.Position> list = this.GetList(true);
                // With caching on, the count is the size of the whole cached list, which holds
                // only rows that passed GetExpression at load time; a null list counts as 0.
                return (list == null ? 0 : list.Count);
            }
            else
            {
                SelectHelper select = new SelectHelper();
                // With caching off, the database count runs with no conditions.
                return select.GetRecordCount<DataAccess.DataModel.Position>(null, false);
            }
        }




        /// <summary>
        /// 根据where查询条件获取表记录数
        /// </summary>
        /// <param name="wheres">筛选条件，为null则查询所有</param>
        /// <returns></returns>
        public int GetRecordCount(List<SqlqueryCondition> wheres)
        {
            SelectHelper select = new SelectHelper();
            // This count always comes from the database; the cache is not used even when enabled.
            return select.GetRecordCount<DataAccess.DataModel.Position>(wheres, false);
        }




        /// <summary>
        /// 根据lambda查询条件获取表记录数
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public int GetRecordCount(Expression<Func<DataAccess.DataModel.Position, bool>> expression)
        {
            // A SubSonic Select on the Position entity counts, in the database, the rows that
            // match the lambda.
            return new Select().From<DataAccess.DataModel.Position>()
                .Where(expression)
                .GetRecordCount();
        }
        #endregion

        #region 根据linq表达式在IIS Cache中查询记录

        /// <summary>
        /// 根据Lambda表达式查询条件获取表记录列表
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public IList<Model.Position> Find(Expression<Func<Model.Position, bool>> expression)
        {
            IList<Model.Position> list = this.GetList(true);
            if (list == null) { return null; }

            var query = list.AsQueryable().Where(expression);
            // No match returns null rather than an empty list; Any and then ToList run the filter
            // over the list twice.
            if (!query.Any()) return null;

            return query.ToList();
        }
        #endregion

        #region 根据条件判断记录是否存在
        /// <summary>
        /// 根据主键Id判断表记录是否存在，是返回true，否则返回false
        /// </summary>
        /// <param name="id">主键ID</param>
        /// <returns></returns>
        public Boolean Exist(int id)
        {
            // Ids of 0 or below count as absent without any lookup.
            if (id <= 0) return false;

            if (CommonBll.IsUseCache())
            {
                // The cache check sees only the cached list and, unlike GetModelForCache, never
                // falls back to the database.
                return Exist(x => x.Id == id);
            }
            else
            {
                return DataAccess.DataModel.Position.Exists(x => x.Id == id);
            }
        }



        /// <summary>
        /// 根据lambda判断记录是否存在,是返回true，否则返回false
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public bool Exist(Expression<Func<Model.Position, bool>> expression)
        {
            IList<Model.Position> list = this.GetList(true);
            // A null cached list, as after a failed load, reports the record as missing.
            if (list == null) { return false; }

            return list.AsQueryable().Any(expression);
        }
        #endregion

        #region 根据条件获取DataTable
        /// <summary>
        /// 获取DataTable实体
        /// </summary>
        /// <param name="norepeat">是否过滤重复，为true则不重复，否则为false允许重复</param>
        /// <param name="top">显示前多少条记录，若为0则获取全部</param>
        /// <param name="columns">选中的字段集合，若为nul则查询全部</param>
        /// <param name="pageIndex">当前页数，pageSize或pageIndex中的任何一个为0将显示所有记录</param>
        /// <param name="pageSize">每页多少条，pageSize或pageIndex中的任何一个为0将显示所有记录</param>
        /// <param name="wheres">筛选条件，为null则查询所有</param>
        /// <param name="sorts">排序字段，为null则为Id DESC</param>
        /// <returns></returns>
        public DataTable GetDataTable(bool norepeat = false, int top = 0, List<string> columns = null, int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null, List<string> sorts = null)
        {
            try
            {
                SelectHelper select = new SelectHelper();
                // All paging, column, filter and sort choices are passed to SelectHelper
                // unchanged.
                return select.SelectDataTable<DataAccess.DataModel.Position>(norepeat, top, columns, pageIndex, pageSize, wheres, sorts);
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("获取Position表记录时出现异常", ex);
                // On error the exception is logged and null is returned, and BindGrid would then
                // bind null as the data source.
                return null;
            }
        }
        #endregion

        #region 绑定分页GridView
        /// <summary>
        /// 绑定记录到GridView
        /// </summary>
        /// <param name="grid">GridView</param>
        /// <param name="pageIndex">当前页数，pageSize或pageIndex中的任何一个为0将显示所有记录</param>
        /// <param name="pageSize">每页多少条，pageSize或pageIndex中的任何一个为0将显示所有记录</param>
        /// <param name="wheres">筛选条件，为null则查询所有</param>
        /// <param name="sorts">排序字段，为null则为Id DESC</param>
        public void BindGrid(FineUI.Grid grid, int pageIndex = 0, int pageSize = 0, List<SqlqueryCondition> wheres = null, List<string> sorts = null)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            try
            {

                // The count uses the same wheres as the data query, so the grid's record count and
                // its rows agree.
                grid.RecordCount = GetRecordCount(wheres);
                if (grid.RecordCount == 0)
                {
                    // With no records the rows are cleared and the method returns before the
                    // stopwatch stops, so SpendingTime is not updated on this path.
                    grid.Rows.Clear();
                    return;
                }
                grid.DataSource = GetDataTable(false, 0, null, pageIndex, pageSize, wheres, sorts);
                grid.DataBind();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the grid keeps whatever data it already
                // had.
                CommonBll.WriteLog("获取用户操作日志表记录时出现异常", ex);
            }
            stopwatch.Stop();
            // Elapsed milliseconds are stored in the session as seconds; for example 1250 ms is
            // stored as "1.25".
            System.Web.HttpContext.Current.Session["SpendingTime"] = (stopwatch.ElapsedMilliseconds / 1000.00).ToString();
        }



        /// <summary>
        /// 绑定记录到GridView
        /// </summary>
        /// <param name="grid">GridView</param>
        /// <param name="parentValue">根据父节点获取本身及下级所有记录</param>
        /// <param name="wheres">筛选条件，为null则查询所有</param>
        /// <param name="sorts">排序字段，为null则为Id DESC</param>
        /// <param name="parentId">父Id字段名称</param>
        public void BindGrid(FineUI.Grid grid, int parentValue, List<SqlqueryCondition> wheres = null, List<string> sorts = null, string parentId = "ParentId")
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            try
            {
                // All matching rows are loaded unpaged, with pageIndex and pageSize both 0, so
                // DataTableTidyUp gets the full set to arrange.
                DataTable table = this.GetDataTable(false, 0, null, 0, 0, wheres, sorts);
                // DataTableTidyUp arranges rows by the Id column and the named parent-id column,
                // starting from parentValue.
                grid.DataSource = DataTableHelper.DataTableTidyUp(table, DataAccess.DataModel.PositionTable.Id, parentId, parentValue);
                grid.DataBind();
            }
            catch (Exception ex)
            {
                CommonBll.WriteLog("绑定表格时出现异常", ex);
            }

            stopwatch.Stop();
            System.Web.HttpContext.Current.Session["SpendingTime"] = (stopwatch.ElapsedMilliseconds / 1000.00).ToString();
        }


        /// <summary>
        /// 绑定记录到GridView
        /// </summary>
        /// <param name="grid">GridView</param>
        /// <param name="parentValue">根据父节点获取本身及下级所有记录</param>
        /// <param name="sorts">排序字段，为null则为Id DESC</param>
        /// <param name="parentId">父Id字段名称</param>
        public void BindGrid(FineUI.Grid grid, int parentValue, List<string> sorts = null, string parentId = "ParentId")
        {
            // Forwards with null wheres, so the whole table is loaded before the tree is arranged.
            this.BindGrid(grid, parentValue, null, sorts, parentId);
        }
        #endregion

    }
}
