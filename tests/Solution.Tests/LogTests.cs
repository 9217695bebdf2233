/*
 * Checks the two log tables. Every change writes a use-log row, filled from the session operator,
 * the request IP and the menu whose Url is the request path. A failed query writes an error-log
 * row and returns null instead of throwing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using Xunit;
using Solution.Logic.Managers;
using DataModel = Solution.DataAccess.DataModel;

/// <summary>Use log and error log.</summary>
public class LogTests
{
    [Fact]
    public void A_change_writes_a_use_log_row_naming_operator_ip_and_menu()
    {
        Site.Run(() =>
        {
            // The menu's Url equals the request path, so the log rows link to this menu.
            var menu = new DataModel.MenuInfo { Name = "菜单管理", Url = Site.PagePath };
            menu.Save();
            MenuInfoBll.GetInstence().UpdateIsMenu(new Page(), menu.Id, 1);

            var log = UseLogBll.GetInstence().GetList(false).Single();
            Assert.Equal("Admin更新了MenuInfo表id为【" + menu.Id + "】的记录，更新内容为将IsMenu字段值修改为1", log.Notes);
            // Operator 7 and the name Admin come from the session that Site.Run sets up.
            Assert.Equal(7, log.Manager_Id);
            Assert.Equal("Admin", log.Manager_CName);
            Assert.Equal("127.0.0.1", log.Ip);
            Assert.Equal(menu.Id, log.MenuInfo_Id);
            Assert.Equal("菜单管理", log.MenuInfo_Name);
            Assert.True((System.DateTime.Now - log.AddDate).TotalMinutes < 1);

            // once the page is no menu
            MenuInfoBll.GetInstence().Delete(new Page(), menu.Id);
            log = UseLogBll.GetInstence().GetList(false).Last();
            Assert.Equal("Admin删除了MenuInfo表id为【" + menu.Id + "】的记录！", log.Notes);
            // With the menu deleted, no row matches the page, so the link is 0 and the name is
            // empty.
            Assert.Equal(0, log.MenuInfo_Id);
            Assert.Equal("", log.MenuInfo_Name);
        });
    }

    [Fact]
    public void A_failure_writes_an_error_log_row_and_returns_null()
    {
        Site.Run(() =>
        {
            Assert.Null(MenuInfoBll.GetInstence().GetDataTable(columns: new List<string> { "NoSuchColumn" }));

            var log = ErrorLogBll.GetInstence().GetList(false).Single();
            Assert.StartsWith("获取MenuInfo表记录时出现异常", log.ErrMessage);
            Assert.Contains("NoSuchColumn", log.ErrMessage);
            Assert.Contains("SelectDataTable", log.StackTrace);
            Assert.Equal("http://127.0.0.1" + Site.PagePath, log.PageUrl);
            Assert.Equal("127.0.0.1", log.Ip);
            Assert.Equal(0, log.Type);

            // a second failure: both rows share the IP
            MenuInfoBll.GetInstence().GetDataTable(columns: new List<string> { "NoSuchColumn" });
            // A lookup by IP finds the first error row, the one read above.
            Assert.Equal(log.Id, ErrorLogBll.GetInstence().GetFieldValue("Id", "Ip", "127.0.0.1"));
        });
    }
}
