namespace Solution.DataAccess.Model
{
    /// <summary>
    /// PagePowerSign表实体类（页面权限标志表），用于缓存
    /// </summary>
    public class PagePowerSign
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
}
