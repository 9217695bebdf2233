using System;

namespace Solution.DataAccess.Model
{
    /// <summary>
    /// InformationClass表实体类（信息分类表），用于缓存
    /// </summary>
    public class InformationClass
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 分类名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 是否系统分类
        /// </summary>
        public byte IsSys { get; set; }

        /// <summary>
        /// 大图
        /// </summary>
        public string BigPicImg { get; set; }

        /// <summary>
        /// 小图
        /// </summary>
        public string SmallPicImg { get; set; }

        /// <summary>
        /// 是否显示
        /// </summary>
        public byte IsShow { get; set; }

        /// <summary>
        /// 是否单页
        /// </summary>
        public byte IsPage { get; set; }

        /// <summary>
        /// 根Id
        /// </summary>
        public int RootId { get; set; }

        /// <summary>
        /// 父级Id
        /// </summary>
        public int ParentId { get; set; }

        /// <summary>
        /// 层级
        /// </summary>
        public int Depth { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// SEO标题
        /// </summary>
        public string SeoTitle { get; set; }

        /// <summary>
        /// SEO关键字
        /// </summary>
        public string SeoKey { get; set; }

        /// <summary>
        /// SEO描述
        /// </summary>
        public string SeoDesc { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddDate { get; set; }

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
