using System;

namespace Solution.DataAccess.DataModel
{
    /// <summary>
    /// InformationClass表数据实体（信息分类表），增删改查由ActiveRecord完成
    /// </summary>
    public class InformationClass : ActiveRecord<InformationClass>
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

    /// <summary>
    /// InformationClass表表名与字段名
    /// </summary>
    public static class InformationClassTable
    {
        /// <summary>
        /// 表名
        /// </summary>
        public const string TableName = "InformationClass";

        /// <summary>
        /// 主键Id
        /// </summary>
        public const string Id = "Id";

        /// <summary>
        /// 分类名称
        /// </summary>
        public const string Name = "Name";

        /// <summary>
        /// 内容
        /// </summary>
        public const string Content = "Content";

        /// <summary>
        /// 是否系统分类
        /// </summary>
        public const string IsSys = "IsSys";

        /// <summary>
        /// 大图
        /// </summary>
        public const string BigPicImg = "BigPicImg";

        /// <summary>
        /// 小图
        /// </summary>
        public const string SmallPicImg = "SmallPicImg";

        /// <summary>
        /// 是否显示
        /// </summary>
        public const string IsShow = "IsShow";

        /// <summary>
        /// 是否单页
        /// </summary>
        public const string IsPage = "IsPage";

        /// <summary>
        /// 根Id
        /// </summary>
        public const string RootId = "RootId";

        /// <summary>
        /// 父级Id
        /// </summary>
        public const string ParentId = "ParentId";

        /// <summary>
        /// 层级
        /// </summary>
        public const string Depth = "Depth";

        /// <summary>
        /// 排序
        /// </summary>
        public const string Sort = "Sort";

        /// <summary>
        /// SEO标题
        /// </summary>
        public const string SeoTitle = "SeoTitle";

        /// <summary>
        /// SEO关键字
        /// </summary>
        public const string SeoKey = "SeoKey";

        /// <summary>
        /// SEO描述
        /// </summary>
        public const string SeoDesc = "SeoDesc";

        /// <summary>
        /// 添加时间
        /// </summary>
        public const string AddDate = "AddDate";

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
