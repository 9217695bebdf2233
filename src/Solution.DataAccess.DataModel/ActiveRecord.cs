/*
 * Generic base that gives each entity static reads and deletes plus an instance Save, taking the
 * class name as the table name and properties as columns. Reads use SubSonic's Select builder.
 * Delete runs Find first, then removes the found rows by Id in one parameterized statement. Save
 * reflects over writable properties to build an INSERT or UPDATE. The static IdProperty, resolved
 * once per T, is shared by Delete and Save. Backtick quoting and LAST_INSERT_ID() are MySQL
 * syntax.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SubSonic;
using SubSonic.DataProviders;
using SubSonic.Query;

namespace Solution.DataAccess.DataModel
{
    /// <summary>
    /// 数据实体的公共增删改查（实体类名即表名，属性名即字段名，主键为自增的Id）
    /// </summary>
    /// <typeparam name="T">数据实体类</typeparam>
    public abstract class ActiveRecord<T> where T : ActiveRecord<T>, new()
    {
        #region 查询
        /// <summary>
        /// 获取表中全部记录
        /// </summary>
        /// <returns></returns>
        public static IQueryable<T> All()
        {
            // Loads every row into memory before wrapping it, so further LINQ on the result runs
            // in memory, not in SQL.
            return new Select().From<T>().ExecuteTypedList<T>().AsQueryable();
        }

        /// <summary>
        /// 获取符合lambda条件的记录
        /// </summary>
        /// <param name="expression">查询条件</param>
        /// <returns></returns>
        public static IList<T> Find(Expression<Func<T, bool>> expression)
        {
            return new Select().From<T>().Where(expression).ExecuteTypedList<T>();
        }

        /// <summary>
        /// 获取符合lambda条件的第一条记录，没有则返回null
        /// </summary>
        /// <param name="expression">查询条件</param>
        /// <returns></returns>
        public static T SingleOrDefault(Expression<Func<T, bool>> expression)
        {
            // Fetches all matches and takes the first; more than one match does not throw.
            return Find(expression).FirstOrDefault();
        }

        /// <summary>
        /// 判断符合lambda条件的记录是否存在
        /// </summary>
        /// <param name="expression">查询条件</param>
        /// <returns></returns>
        public static bool Exists(Expression<Func<T, bool>> expression)
        {
            return Find(expression).Count > 0;
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除符合lambda条件的记录
        /// </summary>
        /// <param name="expression">删除条件</param>
        public static void Delete(Expression<Func<T, bool>> expression)
        {
            IList<T> items = Find(expression);
            // Returns early so the statement is never built with an empty IN list.
            if (items.Count == 0) return;

            // Three matches give IN (@Id0,@Id1,@Id2), and each placeholder is bound by the loop
            // below.
            QueryCommand command = new QueryCommand("DELETE FROM `" + typeof(T).Name + "` WHERE `Id` IN (" + string.Join(",", items.Select((item, i) => "@Id" + i)) + ")");
            for (int i = 0; i < items.Count; i++)
            {
                command.AddParameter("@Id" + i, IdProperty.GetValue(items[i]));
            }
            DataProvider.ExecuteQuery(command);
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存记录：Id为0时新增并取得新Id，否则更新Id对应的记录
        /// </summary>
        public void Save()
        {
            // Id is left out because the database assigns it. The same list drives the parameters
            // and both SQL forms, so the names stay aligned.
            List<PropertyInfo> columns = typeof(T).GetProperties().Where(p => p.CanWrite && p != IdProperty).ToList();
            QueryCommand command = new QueryCommand("");
            foreach (PropertyInfo column in columns)
            {
                command.AddParameter("@" + column.Name, column.GetValue(this));
            }

            // Unboxing needs T to declare Id as int. Zero marks a record not yet stored.
            int id = (int)IdProperty.GetValue(this);
            if (id == 0)
            {
                command.CommandSql = "INSERT INTO `" + typeof(T).Name + "` (" + string.Join(",", columns.Select(c => "`" + c.Name + "`"))
                    + ") VALUES (" + string.Join(",", columns.Select(c => "@" + c.Name)) + "); SELECT LAST_INSERT_ID();";
                // The scalar from LAST_INSERT_ID() is written back, so a second Save on the same
                // object updates instead of inserting again.
                IdProperty.SetValue(this, Convert.ToInt32(DataProvider.ExecuteScalar(command)));
            }
            else
            {
                // Added only here, since the column list excludes Id.
                command.AddParameter("@Id", id);
                command.CommandSql = "UPDATE `" + typeof(T).Name + "` SET " + string.Join(",", columns.Select(c => "`" + c.Name + "` = @" + c.Name)) + " WHERE `Id` = @Id";
                DataProvider.ExecuteQuery(command);
            }
        }
        #endregion

        /// <summary>
        /// 主键Id属性
        /// </summary>
        private static readonly PropertyInfo IdProperty = typeof(T).GetProperty("Id");
    }
}
