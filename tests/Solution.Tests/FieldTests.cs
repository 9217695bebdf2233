/*
 * Exercises the single-column write and read helpers of the manager classes. Writes go to the
 * database and, unless told otherwise, to the cached copy, so most checks read a value both from
 * the table with GetModel(id, false) and from the cache with GetModel(id). Reads look a value up
 * by Id, by another column's value, by a condition string or by an expression, and give null when
 * no row matches. A view manager shows that writes through it land in the Position table.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using Xunit;
using SubSonic;
using SubSonic.DataProviders;
using Solution.Logic.Managers;
using DataModel = Solution.DataAccess.DataModel;

/// <summary>Column updates, single fields and names.</summary>
public class FieldTests
{
    [Fact]
    public void Column_updates_change_the_row_and_the_cached_model()
    {
        Site.Run(() =>
        {
            var menus = MenuInfoBll.GetInstence();
            var menu = new DataModel.MenuInfo { Name = "菜单", IsDisplay = 1 };
            menus.Save(new Page(), menu);

            // UpdateIsDisplay sets one column of one row; the two asserts below check the table
            // and the cache separately.
            menus.UpdateIsDisplay(new Page(), menu.Id, 0);
            Assert.Equal(0, menus.GetModel(menu.Id, false).IsDisplay);
            Assert.Equal(0, menus.GetModel(menu.Id).IsDisplay);

            // Column names and values alternate, so this single call writes both Name and Url.
            menus.UpdateValue(new Page(), menu.Id, "Name", "新菜单", "Url", "/New.aspx");
            Assert.Equal("/New.aspx", menus.GetModel(menu.Id, false).Url);
            Assert.Equal("新菜单", menus.GetModel(menu.Id).Name);

            // isCache false writes the database only
            menus.UpdateIsMenu(new Page(), menu.Id, 1, false);
            Assert.Equal(1, menus.GetModel(menu.Id, false).IsMenu);
            Assert.Equal(0, menus.GetModel(menu.Id).IsMenu);

            // id 0 (no such record) updates every row and the cache
            menus.UpdateValue(new Page(), 0, "IsDisplay", 1);
            Assert.Equal(1, menus.GetModel(menu.Id).IsDisplay);

            var classes = InformationClassBll.GetInstence();
            var informationClass = new DataModel.InformationClass { Name = "新闻", IsShow = 1 };
            classes.Save(new Page(), informationClass);
            classes.UpdateIsShow(new Page(), informationClass.Id, 0);
            Assert.Equal(0, classes.GetModel(informationClass.Id, false).IsShow);
            Assert.Equal(0, classes.GetModel(informationClass.Id).IsShow);

            var positions = PositionBll.GetInstence();
            foreach (var branch in new[] { 2, 2, 3 })
            {
                positions.Save(new Page(), new DataModel.Position { Name = "职位", Branch_Id = branch, Branch_Name = "旧" });
            }
            // Every row with Branch_Id 2 changes: of the branches 2, 2, 3 saved above, the first
            // two rows become 北京 and the third keeps 旧.
            positions.UpdateValue_For_Branch_Id(new Page(), 2, "Branch_Name", "北京");
            Assert.Equal(new[] { "北京", "北京", "旧" }, positions.GetList(false).Select(x => x.Branch_Name));
            // The list is sorted by Id first, so the check does not depend on the order of the
            // cached list.
            Assert.Equal(new[] { "北京", "北京", "旧" }, positions.GetList().OrderBy(x => x.Id).Select(x => x.Branch_Name));
            // Returns the named column from the row whose Branch_Id equals 2.
            Assert.Equal("北京", positions.GetFieldValue("Branch_Name", "Branch_Id", 2));

            // through the view: the Position row changes, the view shows the branch's code
            DataProvider.ExecuteQuery(new QueryCommand("INSERT INTO Branch (Code) VALUES ('B01'), ('B02')"));
            var views = V_Position_BranchBll.GetInstence();
            // The write goes through the view manager, yet the check below reads the change from
            // the Position table.
            views.UpdateIsSetBranchPower(new Page(), 1, 1);
            Assert.Equal(1, positions.GetModel(1, false).IsSetBranchPower);
            Assert.Equal(1, views.GetModel(1).IsSetBranchPower);
            Assert.Equal("B02", views.GetFieldValue(1, "Code"));
            Assert.Equal("北京", views.GetBranch_Name(new Page(), 1, false));
            // Looks the row up by the branch's Code, a column the view takes from Branch.
            Assert.Equal("北京", views.GetFieldValue("Branch_Name", "Code", "B02"));

            // no conditions: every row
            var types = UploadTypeBll.GetInstence();
            types.Save(new Page(), new DataModel.UploadType { TypeKey = "a" });
            types.Save(new Page(), new DataModel.UploadType { TypeKey = "b" });
            // A dictionary with no condition changes every row, here both upload types.
            types.UpdateValue(new Page(), new Dictionary<string, object> { { "IsSys", 1 } });
            Assert.All(types.GetList(false), x => Assert.Equal(1, x.IsSys));
            Assert.All(types.GetList(), x => Assert.Equal(1, x.IsSys));
        });
    }

    [Fact]
    public void Field_values_and_names_are_read_from_the_cache_or_the_database()
    {
        Site.Run(() =>
        {
            var menus = MenuInfoBll.GetInstence();
            for (int i = 1; i <= 5; i++)
            {
                // Menu 1 takes the request's own path, which lets the use-log rows written by
                // these saves name it (see GetMenuInfo_Name below).
                menus.Save(new Page(), new DataModel.MenuInfo { Name = "M" + i, Url = i == 1 ? Site.PagePath : "/M" + i + ".aspx" });
            }
            Assert.Equal("M2", menus.GetFieldValue(2, "Name"));
            Assert.Equal("M2", menus.GetFieldValue(2, "Name", false));
            // The key value may be given as a string even for the integer Id column.
            Assert.Equal("M2", menus.GetFieldValue("Name", "Id", "2"));
            Assert.Equal("M2", menus.GetName(new Page(), 2));
            Assert.Equal("M2", menus.GetName(new Page(), 2, false));
            Assert.Equal("M4", menus.GetFieldValue("Name", "Url", "/M4.aspx", false));
            Assert.Equal("M4", menus.GetFieldValue("Name", "Url", "/M4.aspx"));
            // This overload takes a raw condition string, and with no matching row the result is
            // null.
            Assert.Equal("M5", menus.GetFieldValue("Name", "Id = 5"));
            Assert.Null(menus.GetFieldValue("Name", "Id = 9"));
            // The expression overload returns the column from the matching row, here Id 3 for M3.
            Assert.Equal(3, menus.GetFieldValue("Id", x => x.Name == "M3"));
            Assert.Equal("M1", UseLogBll.GetInstence().GetMenuInfo_Name(new Page(), 1));
            Assert.Equal("M1", UseLogBll.GetInstence().GetMenuInfo_Name(new Page(), 1, false));
            // The second save above wrote the second use-log row, so Id 2 carries the note about
            // menu 2.
            Assert.Equal(2, UseLogBll.GetInstence().GetFieldValue("Id", "Notes", "Admin添加MenuInfo记录成功，ID为【2】"));

            var classes = InformationClassBll.GetInstence();
            classes.Save(new Page(), new DataModel.InformationClass { Name = "关于我们", SeoKey = "about" });
            Assert.Equal("关于我们", classes.GetModel_BySeoKey(new Page(), "about").Name);
            Assert.Equal("关于我们", classes.GetModel_BySeoKey(new Page(), "about", false).Name);
            // A missing key gives null both from the cache and from the table.
            Assert.Null(classes.GetModel_BySeoKey(new Page(), "missing"));
            Assert.Null(classes.GetModel_BySeoKey(new Page(), "missing", false));
            Assert.Equal("关于我们", classes.GetFieldValue("Name", "SeoKey", "about"));

            var types = UploadTypeBll.GetInstence();
            types.Save(new Page(), new DataModel.UploadType { TypeKey = "Pic", Name = "图片" });
            Assert.Equal("图片", types.GetModel_ByTypeKey(new Page(), "Pic").Name);
            Assert.Null(types.GetModel_ByTypeKey(new Page(), "File"));
            Assert.Equal("图片", types.GetFieldValue("Name", "TypeKey", "Pic"));

            var position = new DataModel.Position { Name = "经理", Branch_Name = "上海" };
            PositionBll.GetInstence().Save(new Page(), position);
            // Branch_Name is read back even though no Branch_Id was set on this position.
            Assert.Equal("上海", PositionBll.GetInstence().GetBranch_Name(new Page(), position.Id));
            Assert.Equal("上海", PositionBll.GetInstence().GetBranch_Name(new Page(), position.Id, false));

            var sign = new DataModel.PagePowerSign { CName = "添加", EName = "Add" };
            PagePowerSignBll.GetInstence().Save(new Page(), sign);
            Assert.Equal("添加", PagePowerSignBll.GetInstence().GetCName(new Page(), sign.Id));
            Assert.Equal("Add", PagePowerSignBll.GetInstence().GetEName(new Page(), sign.Id, false));
            Assert.Equal("Add", PagePowerSignBll.GetInstence().GetFieldValue("EName", "CName", "添加"));
        });
    }
}
