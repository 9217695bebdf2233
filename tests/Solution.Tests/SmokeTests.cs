using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Xunit;
using Solution.Logic.Managers;

public class Host : MarshalByRefObject
{
    public void Run(Action action)
    {
        var context = new HttpContext(new SimpleWorkerRequest("Admin/MenuInfoList.aspx", "", new StringWriter()));
        SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("id", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 10, true, HttpCookieMode.UseUri, SessionStateMode.InProc, false));
        HttpContext.Current = context;
        try { action(); } catch (Exception e) { throw new Exception(e.ToString()); }
    }
}

public class SmokeTests
{
    [Fact]
    public void Smoke()
    {
        var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..")));
        host.Run(() =>
        {
            var context = HttpContext.Current;
            context.Session["Manager_Id"] = 7;
            context.Session["Manager_CName"] = "Admin";
            Console.WriteLine("IP=" + context.Request.UserHostAddress + " path=" + context.Request.Path + " url=" + context.Request.Url);
            Console.WriteLine("cache=" + CommonBll.IsUseCache());
            try { Console.WriteLine("browser=" + context.Request.Browser.Browser + context.Request.Browser.Version); } catch (Exception e) { Console.WriteLine("browser ex " + e.Message); }
            Console.WriteLine("hosted=" + System.Web.Hosting.HostingEnvironment.IsHosted + " " + HostingEnvironment.MapPath("/UploadFile/x.jpg"));
            var m = new Solution.DataAccess.DataModel.MenuInfo { Name = "菜单", Url = "/Admin/MenuInfoList.aspx" };
            MenuInfoBll.GetInstence().Save(null, m);
            Console.WriteLine("id=" + m.Id);
            var list = MenuInfoBll.GetInstence().GetList();
            Console.WriteLine("count=" + list.Count);
            MenuInfoBll.GetInstence().UpdateIsMenu(null, m.Id, 1);
            foreach (var u in UseLogBll.GetInstence().GetList(false)) Console.WriteLine(u.Notes + " " + u.Ip + " " + u.MenuInfo_Id + u.MenuInfo_Name);
            foreach (var u in ErrorLogBll.GetInstence().GetList(false)) Console.WriteLine(u.ErrMessage + u.StackTrace);
        });
    }
}
