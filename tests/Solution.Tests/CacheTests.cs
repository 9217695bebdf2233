/*
 * Checks the cached lists that the manager classes keep. A list that has been read once is served
 * from the cache even after the table changes underneath it, until its date entry passes the
 * expiry or its keys are removed by prefix. Deleting by a foreign key must update the table and
 * the cached list together. Site.Run empties every table and the cache first.
 */
using System;
using System.Linq;
using System.Web.UI;
using Xunit;
using DotNet.Utilities;
using Solution.DataAccess.DbHelper;
using Solution.Logic.Managers;
using DataModel = Solution.DataAccess.DataModel;

/// <summary>Cache life.</summary>
public class CacheTests
{
    [Fact]
    public void A_cached_list_is_served_until_it_expires_or_is_cleared()
    {
        Site.Run(() =>
        {
            var menus = MenuInfoBll.GetInstence();
            menus.Save(new Page(), new DataModel.MenuInfo { Name = "旧" });
            Assert.Equal("旧", menus.GetList().Single().Name);

            // changed behind the library's back: the cache still serves the old row
            new DeleteHelper().Delete("UPDATE MenuInfo SET Name = '新'");
            // GetList() answers from the cache that the read above filled, while GetList(false)
            // goes to the database and sees the update.
            Assert.Equal("旧", menus.GetList().Single().Name);
            Assert.Equal("新", menus.GetList(false).Single().Name);
            Assert.False(CommonBll.CheckCacheIsExpired("Cache_MenuInfo_Date"));

            // the list's date lies past the expiry (30 minutes): read again
            CacheHelper.SetCache("Cache_MenuInfo_Date", DateTime.Now.AddMinutes(-31));
            // Thirty-one minutes back is past the thirty-minute limit, so the check turns true and
            // the next GetList reloads from the table.
            Assert.True(CommonBll.CheckCacheIsExpired("Cache_MenuInfo_Date"));
            Assert.Equal("新", menus.GetList().Single().Name);

            // cleared: every entry keyed under the table goes
            new DeleteHelper().Delete("UPDATE MenuInfo SET Name = '最新'");
            CacheHelper.SetCache("Cache_MenuInfo_Other", 1);
            CacheHelper.SetCache("Cache_UseLog_Other", 1);
            CommonBll.RemoveCache("Cache_MenuInfo");
            Assert.Null(CacheHelper.GetCache("Cache_MenuInfo_Other"));
            // The UseLog key survives, so removal takes only the keys that begin with the given
            // prefix.
            Assert.NotNull(CacheHelper.GetCache("Cache_UseLog_Other"));
            Assert.Equal("最新", menus.GetList().Single().Name);
        });
    }

    [Fact]
    public void Deleting_by_a_foreign_key_keeps_the_cache_in_step()
    {
        Site.Run(() =>
        {
            var logs = UseLogBll.GetInstence();
            foreach (var menuId in new[] { 4, 4, 5 })
            {
                new DataModel.UseLog { MenuInfo_Id = menuId, Notes = "log" }.Save();
            }
            Assert.Equal(3, logs.GetList().Count);

            logs.DeleteByMenuInfo_Id(new Page(), 4);
            Assert.Equal(new[] { 5 }, logs.GetList().Select(x => x.MenuInfo_Id));
            // The Notes filter keeps just the rows saved above and leaves out any use-log rows the
            // delete itself writes.
            Assert.Equal(new[] { 5 }, logs.GetList(false).Where(x => x.Notes == "log").Select(x => x.MenuInfo_Id));
        });
    }
}
