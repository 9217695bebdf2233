using System;

namespace Solution.DataAccess.Model
{
    /// <summary>
    /// UseLog表实体类（用户操作日志表），用于缓存
    /// </summary>
    public class UseLog
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddDate { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public int Manager_Id { get; set; }

        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string Manager_CName { get; set; }

        /// <summary>
        /// 操作员IP
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// 菜单Id
        /// </summary>
        public int MenuInfo_Id { get; set; }

        /// <summary>
        /// 菜单名称
        /// </summary>
        public string MenuInfo_Name { get; set; }

        /// <summary>
        /// 操作内容
        /// </summary>
        public string Notes { get; set; }
    }
}
