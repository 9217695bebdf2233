namespace Solution.DataAccess.DataModel
{
    /// <summary>
    /// PagePowerSign表数据实体（页面权限标志表），增删改查由ActiveRecord完成
    /// </summary>
    public class PagePowerSign : ActiveRecord<PagePowerSign>
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 公共权限标志Id
        /// </summary>
        public int PagePowerSignPublic_Id { get; set; }

        /// <summary>
        /// 中文名称
        /// </summary>
        public string CName { get; set; }

        /// <summary>
        /// 英文名称
        /// </summary>
        public string EName { get; set; }

        /// <summary>
        /// 菜单Id
        /// </summary>
        public int MenuInfo_Id { get; set; }
    }

    /// <summary>
    /// PagePowerSign表表名与字段名
    /// </summary>
    public static class PagePowerSignTable
    {
        /// <summary>
        /// 表名
        /// </summary>
        public const string TableName = "PagePowerSign";

        /// <summary>
        /// 主键Id
        /// </summary>
        public const string Id = "Id";

        /// <summary>
        /// 公共权限标志Id
        /// </summary>
        public const string PagePowerSignPublic_Id = "PagePowerSignPublic_Id";

        /// <summary>
        /// 中文名称
        /// </summary>
        public const string CName = "CName";

        /// <summary>
        /// 英文名称
        /// </summary>
        public const string EName = "EName";

        /// <summary>
        /// 菜单Id
        /// </summary>
        public const string MenuInfo_Id = "MenuInfo_Id";
    }
}
