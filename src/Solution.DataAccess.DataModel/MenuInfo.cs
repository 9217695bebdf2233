namespace Solution.DataAccess.DataModel
{
    /// <summary>
    /// MenuInfo表数据实体（菜单表），增删改查由ActiveRecord完成
    /// </summary>
    public class MenuInfo : ActiveRecord<MenuInfo>
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 菜单名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 页面地址
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 父级Id
        /// </summary>
        public int ParentId { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 层级
        /// </summary>
        public int Depth { get; set; }

        /// <summary>
        /// 是否显示
        /// </summary>
        public byte IsDisplay { get; set; }

        /// <summary>
        /// 是否为菜单
        /// </summary>
        public byte IsMenu { get; set; }
    }

    /// <summary>
    /// MenuInfo表表名与字段名
    /// </summary>
    public static class MenuInfoTable
    {
        /// <summary>
        /// 表名
        /// </summary>
        public const string TableName = "MenuInfo";

        /// <summary>
        /// 主键Id
        /// </summary>
        public const string Id = "Id";

        /// <summary>
        /// 菜单名称
        /// </summary>
        public const string Name = "Name";

        /// <summary>
        /// 页面地址
        /// </summary>
        public const string Url = "Url";

        /// <summary>
        /// 父级Id
        /// </summary>
        public const string ParentId = "ParentId";

        /// <summary>
        /// 排序
        /// </summary>
        public const string Sort = "Sort";

        /// <summary>
        /// 层级
        /// </summary>
        public const string Depth = "Depth";

        /// <summary>
        /// 是否显示
        /// </summary>
        public const string IsDisplay = "IsDisplay";

        /// <summary>
        /// 是否为菜单
        /// </summary>
        public const string IsMenu = "IsMenu";
    }
}
