/*
 * Binds manager data to a FineUI grid and writes sort numbers back from it. BindGrid pages rows in
 * descending Id order or lays them out as a tree. UpdateSort reads the numbers typed into each
 * row, and UpdateAutoSort renumbers the Sort column.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;
using Solution.Logic.Managers;
using DataModel = Solution.DataAccess.DataModel;

/// <summary>Grid binding and sorting.</summary>
public class GridTests
{
    private static int[] Ids(FineUI.Grid grid)
    {
        // BindGrid leaves each row's DataItem as a DataRowView, and the Id column is read from it.
        return grid.Rows.Select(row => (int)((DataRowView)row.DataItem)["Id"]).ToArray();
    }

    [Fact]
    public void A_paged_grid_shows_the_page_and_the_record_count()
    {
        Site.Run(() =>
        {
            for (int i = 1; i <= 7; i++)
            {
                new DataModel.MenuInfo { Name = "M" + i }.Save();
            }
            var grid = new FineUI.Grid();
            MenuInfoBll.GetInstence().BindGrid(grid, 2, 3);

            Assert.Equal(7, grid.RecordCount);
            // Seven rows in descending Id order, three per page: page 1 is 7, 6, 5 and page 2 is
            // 4, 3, 2, while RecordCount keeps the full count.
            Assert.Equal(new[] { 4, 3, 2 }, Ids(grid));
            Assert.NotNull(HttpContext.Current.Session["SpendingTime"]);

            UploadTypeBll.GetInstence().BindGrid(grid, 1, 10);
            Assert.Equal(0, grid.RecordCount);
            Assert.Empty(grid.Rows);
        });
    }

    [Fact]
    public void A_tree_grid_lists_each_parent_before_its_children()
    {
        Site.Run(() =>
        {
            foreach (var parent in new[] { 0, 0, 1, 2, 1, 3 })
            {
                new DataModel.MenuInfo { ParentId = parent }.Save();
            }
            var grid = new FineUI.Grid();
            MenuInfoBll.GetInstence().BindGrid(grid, 0, new List<string> { "Id ASC" });
            // Rows 1 to 6 have parents 0, 0, 1, 2, 1, 3. Walking depth first by Id gives 1, then
            // its children 3 (with its child 6) and 5, then 2 with its child 4.
            Assert.Equal(new[] { 1, 3, 6, 5, 2, 4 }, Ids(grid));

            MenuInfoBll.GetInstence().BindGrid(grid, 1, new List<string> { "Id ASC" });
            // Starting from 1 lists row 1 itself and the rows below it.
            Assert.Equal(new[] { 1, 3, 6, 5 }, Ids(grid));
        });
    }

    [Fact]
    public void UpdateSort_stores_the_numbers_typed_into_the_rows()
    {
        Site.Run(() =>
        {
            for (int i = 1; i <= 3; i++)
            {
                new DataModel.MenuInfo { Name = "M" + i, Sort = 9 }.Save();
            }
            var grid = new FineUI.Grid { DataKeyNames = new[] { "Id" } };
            // A page size of 0 binds all three rows, in descending Id order.
            MenuInfoBll.GetInstence().BindGrid(grid, 0, 0);
            var typed = new[] { "3", "1", "2" };
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                // The text box ID is the name UpdateSort is given to find each row's value.
                grid.Rows[i].Controls.Add(new TextBox { ID = "tbxSortId", Text = typed[i] });
            }

            Assert.True(MenuInfoBll.GetInstence().UpdateSort(new Page(), grid, "tbxSortId", "Sort"));
            // The rows hold Ids 3, 2, 1, so typing 3, 1, 2 gives Id 1 sort 2, Id 2 sort 1 and Id 3
            // sort 3.
            Assert.Equal(new[] { 2, 1, 3 }, MenuInfoBll.GetInstence().GetList(false).Select(x => x.Sort));
            Assert.Equal(new[] { 2, 1, 3 }, MenuInfoBll.GetInstence().GetList().OrderBy(x => x.Id).Select(x => x.Sort));

            // a table without that column: false, and an error log
            Assert.False(UploadTypeBll.GetInstence().UpdateSort(new Page(), grid, "tbxSortId"));
            Assert.Single(ErrorLogBll.GetInstence().GetList(false));
        });
    }

    [Fact]
    public void UpdateAutoSort_numbers_each_level_from_one()
    {
        Site.Run(() =>
        {
            var menus = new[] { (0, 20), (0, 10), (1, 5), (1, 5), (2, 8), (0, 30) };
            foreach (var (parent, sort) in menus)
            {
                new DataModel.MenuInfo { ParentId = parent, Sort = sort }.Save();
            }

            Assert.True(MenuInfoBll.GetInstence().UpdateAutoSort(new Page(), "", true, 0, "Sort"));
            var sorted = MenuInfoBll.GetInstence().GetList().OrderBy(x => x.Id).Select(x => x.Sort);
            // Each parent level is numbered from 1 by its old Sort. Under 0, Ids 2, 1, 6 (sorts
            // 10, 20, 30) get 1, 2, 3. Under 1, the tied Ids 3 and 4 get 1 and 2 by Id. Id 5,
            // alone under 2, gets 1.
            Assert.Equal(new[] { 2, 1, 1, 2, 1, 3 }, sorted);

            // one level, within a condition
            Assert.True(MenuInfoBll.GetInstence().UpdateAutoSort(new Page(), "ParentId = 1", false, 0, "Sort"));
            Assert.True(MenuInfoBll.GetInstence().UpdateAutoSort(new Page(), "ParentId <> 1", false, 0, "Sort"));
            // Without levels, the rows outside parent 1 are numbered as one run: Ids 2 and 5 (both
            // 1) get 1 and 2, Id 1 gets 3 and Id 6 gets 4, while rows 3 and 4 keep 1 and 2.
            Assert.Equal(new[] { 3, 1, 1, 2, 2, 4 }, MenuInfoBll.GetInstence().GetList(false).Select(x => x.Sort));
        });
    }
}
