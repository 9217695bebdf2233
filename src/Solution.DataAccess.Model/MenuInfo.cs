namespace Solution.DataAccess.Model
{
    /// <summary>
    /// MenuInfo表实体类（菜单表），用于缓存
    /// </summary>
    public class MenuInfo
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
}
