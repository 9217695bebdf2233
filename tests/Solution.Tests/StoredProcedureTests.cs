/*
 * Runs the traffic-statistics stored procedures through SPs_TS and reads the tables back with
 * plain SQL to check what each one wrote.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using SubSonic;
using SubSonic.DataProviders;
using Solution.DataAccess.DataModel;

/// <summary>Traffic-statistics stored procedures.</summary>
public class StoredProcedureTests
{
    private static DataTable Read(string sql)
    {
        return DataProvider.ExecuteDataTable(new QueryCommand(sql));
    }

    [Fact]
    public void Each_procedure_changes_the_tables_as_its_name_says()
    {
        Site.Run(() =>
        {
            // The add procedure returns the new UserInfo Id as a scalar.
            long id = Convert.ToInt64(SPs_TS.P_UserInfo_Add().ExecuteScalar());
            Assert.True(id > 0);
            SPs_TS.P_UserInfo_Update(id).Execute();
            SPs_TS.P_UserInfo_UpdateOnlineTime(id, 30).Execute();
            SPs_TS.P_UserInfo_UpdateOnlineTime(id, 15).Execute();
            DataRow user = Read("SELECT * FROM UserInfo").Rows[0];
            Assert.Equal(2, user["VisitTimes"]);
            // One add and one update leave VisitTimes at 2, and online times accumulate: 30 plus
            // 15 is 45.
            Assert.Equal(45, user["OnlineTime"]);

            SPs_TS.P_UserViewLog_Add(id, "Mozilla", "10.0.0.1", 167772161, 86, 44, 440300, "Linux", 1, "Firefox", "120", "", "1920x1080",
                "zh-CN", "首页", "/Index.aspx", "/Ref.aspx", 3, 1, 7, "Admin").Execute();
            DataRow log = Read("SELECT * FROM UserViewLog").Rows[0];
            // Skip(1) drops the Id column; the numeric literal is a long to match that column's
            // stored type.
            Assert.Equal(new object[] { id, "Mozilla", "10.0.0.1", 167772161L, 86, 44, 440300, "Linux", 1, "Firefox", "120", "", "1920x1080",
                "zh-CN", "首页", "/Index.aspx", "/Ref.aspx", 3, 1, 7, "Admin" }, log.ItemArray.Skip(1).Take(21));

            SPs_TS.P_UserViewLog_AddTable("[{\"UserInfo_Id\": " + id + ", \"PageTitle\": \"甲\", \"VisitTimes\": 4}, {\"UserInfo_Id\": 9, \"PageTitle\": \"乙\"}]").Execute();
            // The condition Id > 1 skips the row that P_UserViewLog_Add wrote above.
            DataTable added = Read("SELECT UserInfo_Id, PageTitle, VisitTimes FROM UserViewLog WHERE Id > 1 ORDER BY Id");
            Assert.Equal(new object[] { id, "甲", 4 }, added.Rows[0].ItemArray);
            // A field left out of a JSON element is stored as NULL.
            Assert.Equal(new object[] { 9L, "乙", DBNull.Value }, added.Rows[1].ItemArray);
        });
    }
}
