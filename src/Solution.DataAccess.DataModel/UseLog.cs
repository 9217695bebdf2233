using System;

namespace Solution.DataAccess.DataModel
{
    /// <summary>
    /// UseLog表数据实体（用户操作日志表），增删改查由ActiveRecord完成
    /// </summary>
    public class UseLog : ActiveRecord<UseLog>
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

    /// <summary>
    /// UseLog表表名与字段名
    /// </summary>
    public static class UseLogTable
    {
        /// <summary>
        /// 表名
        /// </summary>
        public const string TableName = "UseLog";

        /// <summary>
        /// 主键Id
        /// </summary>
        public const string Id = "Id";

        /// <summary>
        /// 添加时间
        /// </summary>
        public const string AddDate = "AddDate";

        /// <summary>
        /// 操作员ID
        /// </summary>
        public const string Manager_Id = "Manager_Id";

        /// <summary>
        /// 操作员姓名
        /// </summary>
        public const string Manager_CName = "Manager_CName";

        /// <summary>
        /// 操作员IP
        /// </summary>
        public const string Ip = "Ip";

        /// <summary>
        /// 菜单Id
        /// </summary>
        public const string MenuInfo_Id = "MenuInfo_Id";

        /// <summary>
        /// 菜单名称
        /// </summary>
        public const string MenuInfo_Name = "MenuInfo_Name";

        /// <summary>
        /// 操作内容
        /// </summary>
        public const string Notes = "Notes";
    }
}
