using System;
using System.Linq.Expressions;

namespace Solution.Logic.Managers
{
    /// <summary>
    /// 业务逻辑类基类
    /// </summary>
    public abstract class LogicBase
    {
        /// <summary>
        /// 清除二级缓存（本项目没有二级缓存，无需清除）
        /// </summary>
        protected virtual void DelCache()
        {
        }

        /// <summary>
        /// GetList从数据库中查询记录时使用的筛选条件，默认为null（查询全部记录）
        /// </summary>
        /// <typeparam name="T">数据实体类</typeparam>
        /// <returns></returns>
        protected virtual Expression<Func<T, bool>> GetExpression<T>()
        {
            // A null filter makes derived GetList implementations read every row through All()
            // instead of Find.
            return null;
        }
    }
}
