using System;

namespace Solution.DataAccess.Model
{
    /// <summary>
    /// Position表实体类（职位表），用于缓存
    /// </summary>
    public class Position
    {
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
}
