using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Xunit;
using DotNet.Utilities;
using Solution.DataAccess.DbHelper;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs a test body inside an ASP.NET application (bin/site, settings in its Web.config), as a page would run:
/// a request for <c>/Admin/MenuInfoList.aspx</c> from 127.0.0.1, with operator 7 / "Admin" in the session,
/// on empty tables and an empty cache. Bodies must not capture locals (they cross into the site's AppDomain).
/// </summary>
public class Site : MarshalByRefObject
{
    public const string PagePath = "/Admin/MenuInfoList.aspx";

    /// <summary>
    /// The host is created once per test run and reused by every test.
    /// </summary>
    private static Site _site;

    public static void Run(Action body)
    {
        if (_site == null)
        {
            // The site root is the folder above the test binaries, so Site's assembly must be
            // loadable from the site's bin.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            // What comes back is a proxy to a Site living in the site's AppDomain.
            _site = (Site)ApplicationHost.CreateApplicationHost(typeof(Site), "/", root);
        }
        _site.Execute(body);
    }

    public void Execute(Action body)
    {
        // TRUNCATE resets identities, so the tests can count on ids starting at 1.
        foreach (string table in new[] { "Position", "Branch", "MenuInfo", "ErrorLog", "InformationClass", "UseLog", "PagePowerSign", "UploadType", "UserInfo", "UserViewLog" })
        {
            new DeleteHelper().Delete("TRUNCATE TABLE " + table);
        }
        foreach (System.Collections.DictionaryEntry item in HttpRuntime.Cache)
        {
            CacheHelper.RemoveOneCache((string)item.Key);
        }

        // SimpleWorkerRequest takes the page path without its leading slash.
        HttpContext context = new HttpContext(new SimpleWorkerRequest(PagePath.TrimStart('/'), "", new StringWriter()));
        SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
            new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseUri, SessionStateMode.InProc, false));
        context.Session["Manager_Id"] = 7;
        context.Session["Manager_CName"] = "Admin";
        HttpContext.Current = context;
        try
        {
            body();
        }
        catch (Exception ex)
        {
            // Only the exception's text crosses back to the test domain, so exception types from
            // the site never have to cross.
            throw new Exception(ex.ToString());
        }
        finally
        {
            // Cleared so that no later code runs under this request.
            HttpContext.Current = null;
        }
    }
}
