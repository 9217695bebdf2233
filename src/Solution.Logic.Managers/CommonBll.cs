/*
 * Contains shared helpers for business classes. They read cache switches from appSettings, remove
 * cache entries by key prefix, and write error rows that never throw back to the caller. They also
 * save grid-entered sort numbers, or renumber sort columns recursively by parent. UpdateSort and
 * AutoSort catch every exception, log it through WriteLog and return false instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using DotNet.Utilities;
using FineUI;
using SubSonic;
using SubSonic.DataProviders;

namespace Solution.Logic.Managers
{
    /// <summary>
    /// 公共业务逻辑类：缓存设置、错误日志、排序
    /// </summary>
    public static class CommonBll
    {
        #region 缓存
        /// <summary>
        /// 是否使用IIS缓存（配置文件appSettings中的IsUseCache）
        /// </summary>
        /// <returns></returns>
        public static bool IsUseCache()
        {
            // Appending "" turns a missing setting into an empty string, so Equals never runs on
            // null. Only "1" or "true" in any letter case enables caching.
            string setting = ConfigurationManager.AppSettings["IsUseCache"] + "";
            return setting == "1" || setting.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 检查缓存是否过期：dateKey下没有缓存时间，或缓存时间早于有效期（配置文件appSettings中的CacheExpireMinutes，单位分钟）时返回true
        /// </summary>
        /// <param name="dateKey">缓存时间的Key</param>
        /// <returns></returns>
        public static bool CheckCacheIsExpired(string dateKey)
        {
            // The value stored under dateKey is cast to DateTime, so only a DateTime may be cached
            // there.
            object date = CacheHelper.GetCache(dateKey);
            if (date == null) return true;

            int minutes = ConvertHelper.Cint0(ConfigurationManager.AppSettings["CacheExpireMinutes"]);
            // For example, a time cached at 10:00 with 30 minutes configured counts as expired
            // once the clock passes 10:30.
            return ((DateTime)date).AddMinutes(minutes) < DateTime.Now;
        }

        /// <summary>
        /// 移除所有以key开头的缓存（确保以表名为关键字会移除所有相关记录）
        /// </summary>
        /// <param name="key">缓存Key的开头</param>
        public static void RemoveCache(string key)
        {
            // Keys are gathered first and removed afterwards, so the cache is not changed while it
            // is being enumerated. Matching is by prefix, so "Menu" also removes "MenuInfo..."
            // keys.
            List<string> keys = new List<string>();
            foreach (DictionaryEntry item in HttpRuntime.Cache)
            {
                if (item.Key.ToString().StartsWith(key)) keys.Add(item.Key.ToString());
            }
            keys.ForEach(k => CacheHelper.RemoveOneCache(k));
        }
        #endregion

        #region 错误日志
        /// <summary>
        /// 将异常写入ErrorLog表（直接写入，不经过ErrorLogBll.Save；写入失败时不抛出异常）
        /// </summary>
        /// <param name="message">出错说明</param>
        /// <param name="ex">异常</param>
        public static void WriteLog(string message, Exception ex)
        {
            try
            {
                // When ex is null, the message is stored alone and the source, trace and link
                // fields are empty strings.
                Solution.DataAccess.DataModel.ErrorLog model = new Solution.DataAccess.DataModel.ErrorLog
                {
                    ErrTime = DateTime.Now,
                    ErrMessage = message + (ex == null ? "" : "：" + ex.Message),
                    ErrSource = ex == null ? "" : ex.Source,
                    StackTrace = ex == null ? "" : ex.StackTrace,
                    HelpLink = ex == null ? "" : ex.HelpLink,
                    Type = 0
                };
                // Outside a web request, the page, IP and browser fields stay unset.
                if (HttpContext.Current != null)
                {
                    HttpRequest request = HttpContext.Current.Request;
                    model.PageUrl = request.Url.ToString();
                    model.Ip = request.UserHostAddress;
                    model.BrowserType = request.Browser.Browser;
                    model.BrowserVersion = request.Browser.Version;
                }
                // Any exception here, including one from Save, is swallowed so that logging from a
                // catch block cannot throw again.
                model.Save();
            }
            catch
            {
            }
        }
        #endregion

        #region 排序
        /// <summary>
        /// 将表格每行中ID为tbxSortId的文本框里输入的序号更新到该行主键对应记录的排序字段
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="grid">表格</param>
        /// <param name="tbxSortId">排序文本框ID</param>
        /// <param name="tableName">表名</param>
        /// <param name="sortName">排序字段名</param>
        /// <param name="keyName">主键字段名</param>
        /// <returns>成功返回true，否则返回false</returns>
        public static bool UpdateSort(Page page, Grid grid, string tbxSortId, string tableName, string sortName, string keyName)
        {
            try
            {
                // Each row runs its own UPDATE with no surrounding transaction. If a later row
                // fails, earlier rows stay updated and the method returns false.
                foreach (GridRow row in grid.Rows)
                {
                    // If the row has no control with that ID, reading Text throws, and the method
                    // logs the error and returns false.
                    ITextControl tbxSort = (ITextControl)row.FindControl(tbxSortId);
                    QueryCommand command = new QueryCommand("UPDATE `" + tableName + "` SET " + sortName + " = @Sort WHERE " + keyName + " = @Key");
                    command.AddParameter("@Sort", ConvertHelper.Cint0(tbxSort.Text));
                    // DataKeys[0] is the value of the first DataKeyNames column, so the grid must
                    // list the key column first.
                    command.AddParameter("@Key", row.DataKeys[0]);
                    DataProvider.ExecuteQuery(command);
                }
                return true;
            }
            catch (Exception ex)
            {
                WriteLog("更新" + tableName + "表排序时出现异常", ex);
                return false;
            }
        }

        /// <summary>
        /// 自动排序：按现有顺序（排序字段、主键）将排序字段重排为1..n；多级时从父Id为pid的记录开始逐级排序，每个父节点的子节点单独编号
        /// </summary>
        /// <param name="keyName">主键字段名</param>
        /// <param name="tableName">表名</param>
        /// <param name="strWhere">筛选条件</param>
        /// <param name="isExistsMoreLv">是否存在多级</param>
        /// <param name="pid">开始排序的父Id值</param>
        /// <param name="sortName">排序字段名</param>
        /// <param name="parentName">父Id字段名</param>
        /// <returns>成功返回true，否则返回false</returns>
        public static bool AutoSort(string keyName, string tableName, string strWhere, bool isExistsMoreLv, int pid, string sortName, string parentName)
        {
            try
            {
                // The pid is boxed so the recursive overload can pass key values of whatever type
                // the select returns.
                AutoSort(keyName, tableName, strWhere, isExistsMoreLv, (object)pid, sortName, parentName);
                return true;
            }
            catch (Exception ex)
            {
                WriteLog("对" + tableName + "表自动排序时出现异常", ex);
                return false;
            }
        }

        /// <summary>
        /// 对一级记录重新编号，多级时再对每条记录的下级编号
        /// </summary>
        private static void AutoSort(string keyName, string tableName, string strWhere, bool isExistsMoreLv, object pid, string sortName, string parentName)
        {
            List<string> wheres = new List<string>();
            // Wrapping strWhere in parentheses keeps an OR inside it from escaping the AND with
            // the parent test.
            if (!string.IsNullOrEmpty(strWhere)) wheres.Add("(" + strWhere + ")");
            if (isExistsMoreLv) wheres.Add(parentName + " = @Pid");

            QueryCommand select = new QueryCommand("SELECT " + keyName + " FROM `" + tableName + "`"
                + (wheres.Count == 0 ? "" : " WHERE " + string.Join(" AND ", wheres)) + " ORDER BY " + sortName + "," + keyName);
            // @Pid is always added, even when no parent test is written, and is then simply
            // unused.
            select.AddParameter("@Pid", pid);
            DataTable table = DataProvider.ExecuteDataTable(select);

            // For example, children with sort values 5, 5 and 9 are ordered by sort and then key,
            // and become 1, 2 and 3.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                QueryCommand update = new QueryCommand("UPDATE `" + tableName + "` SET " + sortName + " = @Sort WHERE " + keyName + " = @Key");
                update.AddParameter("@Sort", i + 1);
                update.AddParameter("@Key", table.Rows[i][0]);
                DataProvider.ExecuteQuery(update);

                // Depth-first: each record's children are renumbered from 1 before the next
                // sibling is processed.
                if (isExistsMoreLv) AutoSort(keyName, tableName, strWhere, true, table.Rows[i][0], sortName, parentName);
            }
        }
        #endregion
    }
}
