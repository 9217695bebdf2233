using System;

namespace Solution.DataAccess.DataModel
{
    /// <summary>
    /// ErrorLog表数据实体（错误日志表），增删改查由ActiveRecord完成
    /// </summary>
    public class ErrorLog : ActiveRecord<ErrorLog>
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 出错时间
        /// </summary>
        public DateTime ErrTime { get; set; }

        /// <summary>
        /// 浏览器版本
        /// </summary>
        public string BrowserVersion { get; set; }

        /// <summary>
        /// 浏览器类型
        /// </summary>
        public string BrowserType { get; set; }

        /// <summary>
        /// 访问者IP
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// 出错页面地址
        /// </summary>
        public string PageUrl { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrMessage { get; set; }

        /// <summary>
        /// 错误源
        /// </summary>
        public string ErrSource { get; set; }

        /// <summary>
        /// 堆栈跟踪
        /// </summary>
        public string StackTrace { get; set; }

        /// <summary>
        /// 帮助链接
        /// </summary>
        public string HelpLink { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public byte Type { get; set; }
    }

    /// <summary>
    /// ErrorLog表表名与字段名
    /// </summary>
    public static class ErrorLogTable
    {
        /// <summary>
        /// 表名
        /// </summary>
        public const string TableName = "ErrorLog";

        /// <summary>
        /// 主键Id
        /// </summary>
        public const string Id = "Id";

        /// <summary>
        /// 出错时间
        /// </summary>
        public const string ErrTime = "ErrTime";

        /// <summary>
        /// 浏览器版本
        /// </summary>
        public const string BrowserVersion = "BrowserVersion";

        /// <summary>
        /// 浏览器类型
        /// </summary>
        public const string BrowserType = "BrowserType";

        /// <summary>
        /// 访问者IP
        /// </summary>
        public const string Ip = "Ip";

        /// <summary>
        /// 出错页面地址
        /// </summary>
        public const string PageUrl = "PageUrl";

        /// <summary>
        /// 错误信息
        /// </summary>
        public const string ErrMessage = "ErrMessage";

        /// <summary>
        /// 错误源
        /// </summary>
        public const string ErrSource = "ErrSource";

        /// <summary>
        /// 堆栈跟踪
        /// </summary>
        public const string StackTrace = "StackTrace";

        /// <summary>
        /// 帮助链接
        /// </summary>
        public const string HelpLink = "HelpLink";

        /// <summary>
        /// 类型
        /// </summary>
        public const string Type = "Type";
    }
}
