/*
 * Sets the IsSetBranchPower column of one Position record by primary key through the id-based
 * UpdateValue, which patches the cache and then writes the database and the log. The int value
 * goes into the dictionary as it is, and SetModelValue converts it for the cached model with
 * ConvertHelper.Ctinyint.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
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
        /// 更改是否开启设置分公司权限
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pkValue"></param>
        /// <param name="updateValue"></param>
        /// <param name="isCache"></param>
        public void UpdateIsSetBranchPower(Page page, int pkValue, int updateValue, Boolean isCache = true)
        {
            Dictionary<string, object> update = new Dictionary<string, object>();
            update[PositionTable.IsSetBranchPower] = updateValue;
            // The log message is built here, so UpdateValue logs this text instead of its own
            // default.
            this.UpdateValue(page, pkValue, update, "{0}更新了Position表id为【" + pkValue + "】的记录，更新内容为将IsSetBranchPower字段值修改为" + updateValue, isCache);
        }
    }
}
