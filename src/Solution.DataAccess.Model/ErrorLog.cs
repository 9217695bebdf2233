using System;

namespace Solution.DataAccess.Model
{
    /// <summary>
    /// ErrorLog表实体类（错误日志表），用于缓存
    /// </summary>
    public class ErrorLog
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
}
