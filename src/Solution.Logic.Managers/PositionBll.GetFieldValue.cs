/*
 * Reads a single column value of a Position record, either from the cached list or from the
 * database. The id and condition-column overloads take the cache path only when both isCache and
 * the global cache switch are on; otherwise they query the database with one equality condition.
 * The string-filter overload applies a filter to a DataTable of all rows, and the lambda overload
 * searches the cache alone. Each cache path ends in the private overload, which maps a column name
 * to the matching property of a Model.Position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Web.UI;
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
    /// Position表业务逻辑类
    /// </summary>
    public partial class PositionBll : LogicBase
    {
        #region 根据ID查询指定字段的表记录值
        /// <summary>
        /// 根据ID查询指定字段的表记录值
        /// </summary>
        /// <param name="id">ID主键</param>
        /// <param name="colName">字段名，为null时则返回全列</param>
        /// <param name="isCache">是否使用缓存，为true则从缓存中查询，否则使用数据库查询</param>
        /// <returns></returns>
        public object GetFieldValue(int id, string colName, Boolean isCache = true)
        {
            // Passing null as the condition column makes the next overload default it to the Id
            // column, so the id becomes the lookup value.
            return this.GetFieldValue(colName, null, id, isCache);
        }




        /// <summary>
        /// 根据条件查询指定字段的表记录值
        /// </summary>
        /// <param name="colName">需要查询的字段名称</param>
        /// <param name="conditionColName">条件字段名称，是否使用缓存</param>
        /// <param name="value">条件字段名称对象的值</param>
        /// <param name="isCache">是否使用缓存</param>
        /// <returns></returns>
        public object GetFieldValue(string colName, string conditionColName, object value, Boolean isCache = true)
        {
            // From this line on conditionColName is never empty.
            if (String.IsNullOrEmpty(conditionColName)) conditionColName = PositionTable.Id;
            if (isCache)
            {
                if (CommonBll.IsUseCache())
                {
                    Model.Position model;
                    if (String.IsNullOrEmpty(conditionColName))
                    {
                        model = this.GetModelForCache(ConvertHelper.Cint0(value));
                        return this.GetFieldValue(model, conditionColName);
                    }
                    else
                    {
                        // Values for the Id column go through ConvertHelper.Cint0 before
                        // GetModelForCache casts them with (int); values for other columns must
                        // already be boxed as that column's exact type.
                        model = this.GetModelForCache(conditionColName, conditionColName == PositionTable.Id ? ConvertHelper.Cint0(value) : value);
                        return this.GetFieldValue(model, colName);
                    }
                }
                else
                {
                    // With the global cache switch off, the call repeats with isCache false and
                    // lands in the database branch below.
                    return this.GetFieldValue(colName, conditionColName, value, false);
                }
            }
            else
            {
                List<SqlqueryCondition> wheres = new List<SqlqueryCondition>();
                // One And/Equals condition, for example the Id column equal to 5, is passed to
                // SelectHelper through the list overload.
                wheres.Add(new SqlqueryCondition(ConstraintType.And, conditionColName, Comparison.Equals, value, false, false));
                return this.GetFieldValue(colName, wheres);
            }
        }




        /// <summary>
        /// 根据lambda条件查询指定字段的表记录值,使用缓存
        /// </summary>
        /// <param name="colName">需要查询的字段名称</param>
        /// <param name="expression">查询条件</param>
        /// <returns></returns>
        public object GetFieldValue(string colName, Expression<Func<Model.Position, bool>> expression)
        {
            // GetModelForCache(expression) searches only the cached list and returns its first
            // match, or the first entry for a null expression; a null model gives null.
            return this.GetFieldValue(this.GetModelForCache(expression), colName);
        }




        /// <summary>
        /// 根据筛选条件查询指定字段的表记录值
        /// </summary>
        /// <param name="colName">需要查询的字段名称</param>
        /// <param name="wheres">筛选条件，为null则查询所有</param>
        /// <returns></returns> 
        public object GetFieldValue(string colName, string wheres)
        {
            try
            {
                // GetDataTable is called with all defaults, so every row is loaded and
                // DataTableHelper applies the filter text to it in memory.
                return DataTableHelper.DataTable_Find_Value(this.GetDataTable(), wheres, colName);
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into null, so callers cannot tell a failure
                // from a missing value.
                CommonBll.WriteLog("查询数据出现异常", ex);
                return null;
            }
        }




        /// <summary>
        /// 根据条件查询指定字段的表记录值
        /// </summary>
        /// <param name="colName">需要查询的字段名称</param>
        /// <param name="wheres">筛选条件，为null则查询所有</param>
        /// <returns></returns>
        public object GetFieldValue(string colName, List<SqlqueryCondition> wheres)
        {
            SelectHelper select = new SelectHelper();
            return select.GetColumnsValue<DataAccess.DataModel.Position>(colName, wheres, null);
        }




        /// <summary>
        /// 从实体类中获取指定字段值
        /// </summary>
        /// <param name="colName">需要查询的字段名称</param>
        /// <param name="model"></param>
        /// <returns></returns>
        private object GetFieldValue(Model.Position model, string colName)
        {
            // A null model, for example when no record was found, or an empty column name returns
            // null.
            if (model == null || String.IsNullOrEmpty(colName)) return null;

            switch (colName)
            {
                case DataAccess.DataModel.PositionTable.Id:       //Position表-主键-职位ID
                    return model.Id;
                case DataAccess.DataModel.PositionTable.Name:       //Position表-职位名称
                    return model.Name;
                case DataAccess.DataModel.PositionTable.Branch_Id:       //Position表-分公司ID
                    return model.Branch_Id;
                case DataAccess.DataModel.PositionTable.Branch_Code:       //Position表-分公司编号
                    return model.Branch_Code;
                case DataAccess.DataModel.PositionTable.Branch_Name:       //Position表-分公司名称
                    return model.Branch_Name;
                case DataAccess.DataModel.PositionTable.PagePower:       //Position表-页面权限
                    return model.PagePower;
                case DataAccess.DataModel.PositionTable.ControlPower:       //Position表-控件权限
                    return model.ControlPower;
                case DataAccess.DataModel.PositionTable.IsSetBranchPower:       //Position表-是否设置了分公司权限
                    return model.IsSetBranchPower;
                case DataAccess.DataModel.PositionTable.SetBranchCode:       //Position表-分公司权限编号
                    return model.SetBranchCode;
                case DataAccess.DataModel.PositionTable.Manager_Id:       //Position表-更新用户ID
                    return model.Manager_Id;
                case DataAccess.DataModel.PositionTable.Manager_CName:       //Position表-更新用户姓名
                    return model.Manager_CName;
                case DataAccess.DataModel.PositionTable.UpdateDate:       //Position表-更新日期
                    return model.UpdateDate;
            }
            // Column names not listed in the switch return null instead of throwing.
            return null;
        }
        #endregion
    }
}
