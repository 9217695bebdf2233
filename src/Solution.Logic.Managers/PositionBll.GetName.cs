/*
 * Looks up the Name or Branch_Name of one Position record by primary key and returns an empty
 * string when no record is found. With caching on and isCache true it goes through
 * GetModelForCache, which falls back to the database on a cache miss; otherwise it queries the
 * data-model entity directly.
 */
using System;
using System.Web.UI;
using System.Linq.Expressions;
using DotNet.Utilities;
using SubSonic;
using Solution.DataAccess.DataModel;
using Solution.DataAccess.Model;
using Solution.DataAccess.DbHelper;
using Solution.DataAccess.DbHelper.ConditionFun;

namespace Solution.Logic.Managers
{
    ///PositionBll表业务逻辑类
    public partial class PositionBll : LogicBase
    {
        /// <summary>
        /// 根据Position表主键Id查询Position表的Name属性值
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pkValue">主键外键Id</param>
        /// <returns></returns>
        public string GetName(Page page, int pkValue, Boolean isCache = true)
        {
            // Both switches must be on for the cache path; if either is false the lookup goes
            // straight to the database.
            if (isCache && CommonBll.IsUseCache())
            {
                var model = this.GetModelForCache(pkValue);
                return (model == null ? "" : model.Name);
            }
            else
            {
                // SingleOrDefault expects at most one row with this Id, which holds for a primary
                // key.
                var model = DataAccess.DataModel.Position.SingleOrDefault(x => x.Id == pkValue);
                return (model == null ? "" : model.Name);
            }
        }



        /// <summary>
        /// 根据Position表主键Id查询Position表的Branch_Name属性值
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pkValue">主键外键Id</param>
        /// <returns></returns>
        public string GetBranch_Name(Page page, int pkValue, Boolean isCache = true)
        {
            if (isCache && CommonBll.IsUseCache())
            {
                // Same cache route as GetName, so a record found only in the database is still
                // resolved, but it is not added to the cache.
                var model = this.GetModelForCache(pkValue);
                return (model == null ? "" : model.Branch_Name);
            }
            else
            {
                var model = DataAccess.DataModel.Position.SingleOrDefault(x => x.Id == pkValue);
                return (model == null ? "" : model.Branch_Name);
            }
        }


    }
}
