/*
 * Covers the basic record operations of the manager classes. Save adds a row and copies its new Id
 * back to the model, or edits an existing row. Reads come from the cached list or from the
 * database. GetDataTable builds paged, filtered and sorted selects. Deletes by Id, Id list,
 * expression or foreign key clear the table and the cache together. Saves also leave use-log rows
 * that name the action.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web.UI;
using Xunit;
using SubSonic.Query;
using Solution.DataAccess.DbHelper;
using Solution.DataAccess.DbHelper.ConditionFun;
using Solution.Logic.Managers;
using DataModel = Solution.DataAccess.DataModel;

/// <summary>Reading, DataTable queries, saving and deleting records.</summary>
public class RecordTests
{
    [Fact]
    public void Save_adds_rows_with_their_new_Id_and_edits_them()
    {
        Site.Run(() =>
        {
            var position = new DataModel.Position { Name = "经理", Branch_Id = 3 };
            PositionBll.GetInstence().Save(new Page(), position);
            var menu = new DataModel.MenuInfo { Name = "系统", Url = "/System.aspx", IsMenu = 1 };
            MenuInfoBll.GetInstence().Save(new Page(), menu);
            var uploadType = new DataModel.UploadType { TypeKey = "Pic", Name = "图片", Ext = "jpg" };
            UploadTypeBll.GetInstence().Save(new Page(), uploadType);
            // Site.Run truncated every table, so a positive Id shows that each row was inserted
            // and its Id copied back.
            Assert.True(position.Id > 0 && menu.Id > 0 && uploadType.Id > 0);

            menu.Name = "系统管理";
            // The model now carries an Id, so this second save edits the row instead of adding
            // one, as the count of 1 below confirms.
            MenuInfoBll.GetInstence().Save(new Page(), menu);

            Assert.Equal("经理", PositionBll.GetInstence().GetModel(position.Id, false).Name);
            Assert.Equal("图片", UploadTypeBll.GetInstence().GetModel(uploadType.Id, false).Name);
            Assert.Equal("系统管理", MenuInfoBll.GetInstence().GetModel(menu.Id, false).Name);
            Assert.Equal("系统管理", MenuInfoBll.GetInstence().GetModel(menu.Id).Name);
            Assert.Equal(1, MenuInfoBll.GetInstence().GetRecordCount());
            var notes = UseLogBll.GetInstence().GetList(false).Select(x => x.Notes).ToList();
            Assert.Contains("Admin添加MenuInfo记录成功，ID为【" + menu.Id + "】", notes);
            Assert.Contains("Admin编辑MenuInfo记录成功，ID为【" + menu.Id + "】", notes);

            // a row the database refuses (name too long) is reported to the caller
            Assert.ThrowsAny<System.Exception>(() => MenuInfoBll.GetInstence().Save(new Page(), new DataModel.MenuInfo { Name = new string('x', 51) }));
            // The same refusal reaches the caller when saving a Position.
            Assert.ThrowsAny<System.Exception>(() => PositionBll.GetInstence().Save(new Page(), new DataModel.Position { Name = new string('x', 51) }));
        });
    }

    [Fact]
    public void Records_are_read_from_the_cache_and_from_the_database()
    {
        Site.Run(() =>
        {
            var bll = MenuInfoBll.GetInstence();
            // On an empty table, a null predicate yields null.
            Assert.Null(bll.GetModelForCache((Expression<Func<Solution.DataAccess.Model.MenuInfo, bool>>)null));
            foreach (var name in new[] { "A", "B", "C" })
            {
                bll.Save(new Page(), new DataModel.MenuInfo { Name = name, ParentId = name == "A" ? 0 : 1 });
            }

            Assert.Equal(3, bll.GetList().Count);
            Assert.Equal(3, bll.GetList(false).Count);
            Assert.Equal("B", bll.GetModel(2).Name);
            Assert.Equal("B", bll.GetModelForCache(2).Name);
            Assert.Equal(3, bll.GetModelForCache(DataModel.MenuInfoTable.Name, "C").Id);
            Assert.Equal(1, bll.GetModelForCache(x => x.Name == "A").Id);
            // Find returns every match, here B and C under parent 1, and null rather than an empty
            // list when none match.
            Assert.Equal(2, bll.Find(x => x.ParentId == 1).Count);
            // Of the two rows with ParentId 1, the first, Id 2, is returned.
            Assert.Equal(2, bll.GetModelForCache(DataModel.MenuInfoTable.ParentId, 1).Id);
            Assert.Null(bll.Find(x => x.ParentId == 9));
            Assert.True(bll.Exist(3));
            Assert.False(bll.Exist(4));
            Assert.True(bll.Exist(x => x.Name == "C"));
            Assert.Equal(2, bll.GetRecordCount(new List<SqlqueryCondition> { new SqlqueryCondition(ConstraintType.Where, "ParentId", Comparison.Equals, 1) }));
            Assert.Equal(2, bll.GetRecordCount(x => x.ParentId == 1));

            // a row added behind the cache is found through the database
            new DataModel.MenuInfo { Name = "D" }.Save();
            // The expression lookup searches only the cached list, which lacks D, while the Id
            // lookup below still reaches the new row.
            Assert.Null(bll.GetModelForCache(x => x.Name == "D"));
            Assert.Equal("D", bll.GetModelForCache(4).Name);
            Assert.Equal("D", bll.GetModel(4, false).Name);
        });
    }

    [Fact]
    public void GetDataTable_selects_pages_columns_conditions_and_sorts()
    {
        Site.Run(() =>
        {
            var bll = MenuInfoBll.GetInstence();
            for (int i = 1; i <= 5; i++)
            {
                // Rows 1 to 5 get Sort 9 down to 5, ParentId 1, 0, 1, 0, 1, and the name odd or
                // even by Id.
                bll.Save(new Page(), new DataModel.MenuInfo { Name = i % 2 == 0 ? "even" : "odd", Sort = 10 - i, ParentId = i % 2 });
            }
            int[] Ids(DataTable table) => table.Rows.Cast<DataRow>().Select(r => (int)r["Id"]).ToArray();

            Assert.Equal(new[] { 5, 4, 3, 2, 1 }, Ids(bll.GetDataTable()));
            // With no sort given, rows come in descending Id order; page 2 of size 2 skips 5 and
            // 4.
            Assert.Equal(new[] { 3, 2 }, Ids(bll.GetDataTable(pageIndex: 2, pageSize: 2)));
            Assert.Equal(new[] { 5, 4 }, Ids(bll.GetDataTable(top: 2)));
            // ParentId 1 keeps Ids 1, 3, 5 with Sort 9, 7, 5, which descending Sort leaves in that
            // order.
            Assert.Equal(new[] { 1, 3, 5 }, Ids(bll.GetDataTable(sorts: new List<string> { "Sort DESC" },
                wheres: new List<SqlqueryCondition> { new SqlqueryCondition(ConstraintType.Where, "ParentId", Comparison.Equals, 1) })));

            // Five rows reduce to two names, so the leading true makes the select distinct; only
            // the Name column comes back, sorted by Name.
            DataTable names = bll.GetDataTable(true, 0, new List<string> { "Name" }, 0, 0, null, new List<string> { "Name" });
            Assert.Equal(new[] { "even", "odd" }, names.Rows.Cast<DataRow>().Select(r => (string)r[0]));
            Assert.Single(names.Columns.Cast<DataColumn>());
        });
    }

    [Fact]
    public void Records_are_deleted_from_table_and_cache()
    {
        Site.Run(() =>
        {
            var bll = PositionBll.GetInstence();
            for (int i = 1; i <= 7; i++)
            {
                bll.Save(new Page(), new DataModel.Position { Name = "P" + i, Branch_Id = i <= 2 ? 1 : i });
            }
            Assert.Equal(7, bll.GetList().Count);

            bll.Delete(new Page(), 7);
            bll.Delete(new Page(), new[] { 5, 6 });
            bll.Delete(new Page(), new int[0]);
            bll.Delete(new Page(), x => x.Name == "P4");
            // By this point 7, then 5 and 6, then P4 are gone, and the empty array removed
            // nothing. Branch_Id 1 now takes rows 1 and 2, which leaves only row 3.
            bll.DeleteByBranch_Id(new Page(), 1);
            Assert.Equal(new[] { 3 }, bll.GetList(false).Select(x => x.Id));
            Assert.Equal(new[] { 3 }, bll.GetList().Select(x => x.Id));

            var signs = PagePowerSignBll.GetInstence();
            signs.Save(new Page(), new DataModel.PagePowerSign { CName = "添加", PagePowerSignPublic_Id = 1, MenuInfo_Id = 2 });
            signs.Save(new Page(), new DataModel.PagePowerSign { CName = "删除", PagePowerSignPublic_Id = 2, MenuInfo_Id = 3 });
            signs.Save(new Page(), new DataModel.PagePowerSign { CName = "编辑", PagePowerSignPublic_Id = 3, MenuInfo_Id = 3 });
            signs.DeleteByPagePowerSignPublic_Id(new Page(), 1);
            // The first call removes the sign with public Id 1 and the second removes the two
            // under menu 3, which empties the table.
            signs.DeleteByMenuInfo_Id(new Page(), 3);
            Assert.Empty(signs.GetList(false));
            Assert.Empty(signs.GetList());
        });
    }
}
