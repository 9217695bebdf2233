using System;

namespace Solution.DataAccess.DataModel
{
    /// <summary>
    /// UploadType表数据实体（上传类型表），增删改查由ActiveRecord完成
    /// </summary>
    public class UploadType : ActiveRecord<UploadType>
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 类型关键字
        /// </summary>
        public string TypeKey { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 允许的扩展名
        /// </summary>
        public string Ext { get; set; }

        /// <summary>
        /// 是否系统类型
        /// </summary>
        public byte IsSys { get; set; }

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
    /// UploadType表表名与字段名
    /// </summary>
    public static class UploadTypeTable
    {
        /// <summary>
        /// 表名
        /// </summary>
        public const string TableName = "UploadType";

        /// <summary>
        /// 主键Id
        /// </summary>
        public const string Id = "Id";

        /// <summary>
        /// 类型关键字
        /// </summary>
        public const string TypeKey = "TypeKey";

        /// <summary>
        /// 名称
        /// </summary>
        public const string Name = "Name";

        /// <summary>
        /// 允许的扩展名
        /// </summary>
        public const string Ext = "Ext";

        /// <summary>
        /// 是否系统类型
        /// </summary>
        public const string IsSys = "IsSys";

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
