using System;

namespace Solution.DataAccess.Model
{
    /// <summary>
    /// UploadType表实体类（上传类型表），用于缓存
    /// </summary>
    public class UploadType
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
}
