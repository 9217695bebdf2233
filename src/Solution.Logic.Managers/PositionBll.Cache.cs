/*
 * Keeps the cached Position list in step with database changes by editing the list returned by
 * GetList(true) in place. None of these methods stores the list back into the cache, so they
 * depend on edits to that list reaching later cache reads. Entries are replaced by Id, removed by
 * Id or a set of Ids, or removed by a lambda filter, and a null filter clears the whole cache
 * through DelAllCache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Linq.Expressions;
using SubSonic;
using DotNet.Utilities;
using Solution.DataAccess.DataModel;
using Solution.DataAccess.Model;
using Solution.DataAccess.DbHelper;
using Solution.DataAccess.DbHelper.ConditionFun;
using Model = Solution.DataAccess.Model;

namespace Solution.Logic.Managers
{
    /// <summary>
    /// Position表业务逻辑类
    /// </summary>
    public partial class PositionBll : LogicBase
    {
        #region 更新缓存记录
        /// <summary>
        /// 将实体更新到缓存中，先删除缓存中相同Id的记录再添加
        /// </summary>
        /// <param name="model"></param>
        public void SetModelForCache(Model.Position model)
        {
            // The list is fetched first, then any cached entry with the same Id is removed, and
            // the new model is added so it replaces the old one.
            IList<Model.Position> list = this.GetList(true);
            this.DelCache(model.Id);
            list.Add(model);
        }

        /// <summary>
        /// 将实体更新到缓存中
        /// </summary>
        /// <param name="model"></param>
        public void SetModelForCache(DataAccess.DataModel.Position model)
        {
            // The data-model entity is copied into a new Model.Position first, so later changes to
            // the entity object do not touch the cached entry.
            this.SetModelForCache(Transform(model));
        }
        #endregion

        #region 根据Id删除缓存记录
        /// <summary>
        /// 根据Id删除缓存记录
        /// </summary>
        /// <param name="id"></param>
        public bool DelCache(long id)
        {
            IList<Model.Position> list = this.GetList(true);
            if (list == null) { return false; }

            // SingleOrDefault throws if two cached entries share this Id; a missing Id returns
            // false and leaves the list unchanged.
            var item = list.SingleOrDefault<Model.Position>(x => x.Id == id);
            if (item == null) { return false; }

            return list.Remove(item);
        }

        /// <summary>
        /// 根据ID批量删除缓存记录
        /// </summary>
        /// <param name="id"></param>
        public void DelCache(System.Collections.IEnumerable ids)
        {
            foreach (var id in ids)
            {
                // Each element is unboxed as int and then widened to long, so the sequence must
                // hold boxed ints; any other element type throws InvalidCastException.
                this.DelCache((int)id);
            }
        }




        /// <summary>
        /// 根据条件删除缓存记录,若Lambda条件表达式为null，则清空全部缓存
        /// </summary>
        public void DelCache(Expression<Func<Model.Position, bool>> expression)
        {
            IList<Model.Position> list = this.GetList(true);
            // A missing or empty cache returns at once, even for a null expression, so nothing is
            // cleared in that case.
            if (list == null || list.Count == 0) { return; }

            if (expression == null)
            {
                this.DelAllCache();
            }
            else
            {
                // Matches are copied into a separate list first, because removing items from the
                // list while the query still enumerates it would throw.
                var removeItems = list.AsQueryable<Model.Position>().Where(expression).ToList();
                foreach (var item in removeItems)
                {
                    list.Remove(item);
                }
            }
        }
        #endregion


    }
}
