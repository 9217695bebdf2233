using System;

namespace Solution.DataAccess.DataModel
{
    /// <summary>
    /// V_Position_Branch表数据实体（职位与分公司视图），增删改查由ActiveRecord完成
    /// </summary>
    public class V_Position_Branch : ActiveRecord<V_Position_Branch>
    {
        /// <summary>
        /// 分公司编号
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 主键-职位ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 职位名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 分公司ID
        /// </summary>
        public int Branch_Id { get; set; }

        /// <summary>
        /// 分公司编号
        /// </summary>
        public string Branch_Code { get; set; }

        /// <summary>
        /// 分公司名称
        /// </summary>
        public string Branch_Name { get; set; }

        /// <summary>
        /// 页面权限
        /// </summary>
        public string PagePower { get; set; }

        /// <summary>
        /// 控件权限
        /// </summary>
        public string ControlPower { get; set; }

        /// <summary>
        /// 是否设置了分公司权限
        /// </summary>
        public byte IsSetBranchPower { get; set; }

        /// <summary>
        /// 分公司权限编号
        /// </summary>
        public string SetBranchCode { get; set; }

        /// <summary>
        /// 更新用户ID
        /// </summary>
        public int Manager_Id { get; set; }

        /// <summary>
        /// 更新用户姓名
        /// </summary>
        public string Manager_CName { get; set; }

        /// <summary>
        /// 更新日期
        /// </summary>
        public DateTime UpdateDate { get; set; }
    }

    /// <summary>
    /// V_Position_Branch表表名与字段名
    /// </summary>
    public static class V_Position_BranchTable
    {
        /// <summary>
        /// 表名
        /// </summary>
        public const string TableName = "V_Position_Branch";

        /// <summary>
        /// 分公司编号
        /// </summary>
        public const string Code = "Code";

        /// <summary>
        /// 主键-职位ID
        /// </summary>
        public const string Id = "Id";

        /// <summary>
        /// 职位名称
        /// </summary>
        public const string Name = "Name";

        /// <summary>
        /// 分公司ID
        /// </summary>
        public const string Branch_Id = "Branch_Id";

        /// <summary>
        /// 分公司编号
        /// </summary>
        public const string Branch_Code = "Branch_Code";

        /// <summary>
        /// 分公司名称
        /// </summary>
        public const string Branch_Name = "Branch_Name";

        /// <summary>
        /// 页面权限
        /// </summary>
        public const string PagePower = "PagePower";

        /// <summary>
        /// 控件权限
        /// </summary>
        public const string ControlPower = "ControlPower";

        /// <summary>
        /// 是否设置了分公司权限
        /// </summary>
        public const string IsSetBranchPower = "IsSetBranchPower";

        /// <summary>
        /// 分公司权限编号
        /// </summary>
        public const string SetBranchCode = "SetBranchCode";

        /// <summary>
        /// 更新用户ID
        /// </summary>
        public const string Manager_Id = "Manager_Id";

        /// <summary>
        /// 更新用户姓名
        /// </summary>
        public const string Manager_CName = "Manager_CName";

        /// <summary>
        /// 更新日期
        /// </summary>
        public const string UpdateDate = "UpdateDate";
    }
}
