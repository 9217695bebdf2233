/*
 * Runs the menu business logic outside IIS by hosting an ASP.NET application domain and faking a
 * request with a session. The run then saves, lists, pages, updates and deletes menu rows, and
 * prints the use log. Main only creates the host. Run does all the work inside that host, and it
 * sets up the session and HttpContext.Current before the first business-logic call.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;
using FineUI;
using Solution.Logic.Managers;
using DataModel = Solution.DataAccess.DataModel;

/// <summary>
/// 示例：像后台的菜单管理页面一样使用业务逻辑层（在ASP.NET应用程序bin/site中运行，设置见其Web.config）
/// </summary>
public class Program : MarshalByRefObject
{
    public static void Main()
    {
        // The site root is the parent of the base directory, for example bin to site.
        // CreateApplicationHost loads Program from the site's bin folder, and because Program
        // derives from MarshalByRefObject, Run executes in the hosted domain.
        string site = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        ((Program)ApplicationHost.CreateApplicationHost(typeof(Program), "/", site)).Run();
    }

    public void Run()
    {
        // 页面请求，登录页已将操作员放入Session
        HttpContext context = new HttpContext(new SimpleWorkerRequest("Admin/MenuInfoList.aspx", "", new StringWriter()));
        // This is an in-process, cookieless session with a 20-minute timeout, holding the operator
        // values set next.
        SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("example", new SessionStateItemCollection(),
            new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseUri, SessionStateMode.InProc, false));
        context.Session["Manager_Id"] = 1;
        context.Session["Manager_CName"] = "admin";
        HttpContext.Current = context;

        Page page = new Page();
        MenuInfoBll bll = MenuInfoBll.GetInstence();

        var system = new DataModel.MenuInfo { Name = "系统管理", Url = "/Admin/MenuInfoList.aspx", Depth = 1, Sort = 1, IsDisplay = 1, IsMenu = 1 };
        // The children read system.Id after this save, so this save must come before them.
        bll.Save(page, system);
        var children = new[] { "菜单设置", "操作日志", "错误日志" }
            .Select(name => new DataModel.MenuInfo { ParentId = system.Id, Name = name, Url = "/Admin/" + name + ".aspx", Depth = 2, IsDisplay = 1, IsMenu = 1 }).ToList();
        children.ForEach(child => bll.Save(page, child));
        Console.WriteLine("== saved (read back from the database)");
        foreach (var menu in bll.GetList(false))
        {
            Console.WriteLine("  {0} {1} ParentId={2} Url={3} IsDisplay={4}", menu.Id, menu.Name, menu.ParentId, menu.Url, menu.IsDisplay);
        }

        Grid grid = new Grid();
        // This asks for page 1 with 2 rows per page. If the table held only these four menus,
        // RecordCount would be 4 while Rows held 2.
        bll.BindGrid(grid, 1, 2);
        Console.WriteLine("== grid, page 1 of 2 rows, {0} records", grid.RecordCount);
        foreach (GridRow row in grid.Rows)
        {
            Console.WriteLine("  {0} {1}", ((DataRowView)row.DataItem)["Id"], ((DataRowView)row.DataItem)["Name"]);
        }

        // This is the third child, "错误日志", whose display flag is switched off.
        int updated = children[2].Id;
        bll.UpdateIsDisplay(page, updated, 0);
        bll.UpdateAutoSort(page, "", true, 0, "Sort");
        Console.WriteLine("== updated: menu {0} IsDisplay={1}, Sort={2}", updated, bll.GetFieldValue(updated, "IsDisplay", false), bll.GetFieldValue(updated, "Sort", false));

        // This deletes the second child, so the list printed next should no longer name it.
        bll.Delete(page, children[1].Id);
        Console.WriteLine("== deleted menu {0}; left in the database: {1}", children[1].Id, string.Join("、", bll.GetList(false).Select(x => x.Name)));

        Console.WriteLine("== use log (read back from the database)");
        foreach (var log in UseLogBll.GetInstence().GetList(false))
        {
            Console.WriteLine("  {0:yyyy-MM-dd HH:mm:ss} {1} {2} [{3}] {4}", log.AddDate, log.Manager_CName, log.Ip, log.MenuInfo_Name, log.Notes);
        }
    }
}
