/*
 * Holds the cache keys and the shared instance of the Position business class, plus the routine
 * that clears every cached copy of the Position list.
 */
using System.Web.UI;
using System.Linq.Expressions;
using FineUI;
using DotNet.Utilities;
using Solution.DataAccess.DataModel;
using Solution.DataAccess.Model;
using Solution.DataAccess.DbHelper;
using Solution.DataAccess.DbHelper.ConditionFun;

namespace Solution.Logic.Managers
{
    /// <summary>
    /// Position表业务逻辑类
    /// </summary>
    public partial class PositionBll : LogicBase
    {
        /// <summary>
        /// Key of the cached list; the date key below holds its load time for the expiry check in
        /// GetList.
        /// </summary>
        private const string const_CacheKey = "Cache_Position";
        private const string const_CacheKey_Date = "Cache_Position_Date";

        /// <summary>
        /// Creates the shared instance on the first call and returns that same instance afterwards.
        /// </summary>
        public static PositionBll GetInstence()
        {
            if (_PositionBll == null)
            {
                _PositionBll = new PositionBll();
            }
            return _PositionBll;
        }
        private static PositionBll _PositionBll = null;

        /// <summary>
        /// 删除所有缓存记录
        /// </summary>
        private void DelAllCache()
        {
            // The list and its timestamp are both removed, so the next GetList(true) finds no
            // cache and reloads from the database.
            CacheHelper.RemoveOneCache(const_CacheKey);
            CacheHelper.RemoveOneCache(const_CacheKey_Date);
            CommonBll.RemoveCache(const_CacheKey);
            DelCache();
        }
    }
}
