/*
 * Builds SubSonic StoredProcedure commands for user-info and page-view-log database procedures.
 * Each static method names the procedure, attaches its arguments as typed parameters and returns
 * the command without running it, so the caller chooses when and how to execute. The methods share
 * no state, and every call yields a new object.
 */
using System;
using SubSonic;
using SubSonic.Schema;
using System.Data;
using SubSonic.DataProviders;
using System.Data.Common;


namespace Solution.DataAccess.DataModel{
    public class SPs_TS{
		/// <summary>
		/// Returns a command with no parameters attached, unlike the other factories here.
		/// </summary>
		public static StoredProcedure P_UserInfo_Add()
		{
		    StoredProcedure sp = new StoredProcedure("P_UserInfo_Add");
            return sp;
		}

		public static StoredProcedure P_UserInfo_Update(long Id)
		{
		    StoredProcedure sp = new StoredProcedure("P_UserInfo_Update");
			// Parameter names carry no prefix and must match the procedure's declared parameter
			// names, because they are bound by name.
			sp.Command.AddParameter("Id",Id,DbType.Int64);
            return sp;
		}

		public static StoredProcedure P_UserInfo_UpdateOnlineTime(long Id,Int32 OnlineTime)
		{
		    StoredProcedure sp = new StoredProcedure("P_UserInfo_UpdateOnlineTime");
			sp.Command.AddParameter("Id",Id,DbType.Int64);
			sp.Command.AddParameter("OnlineTime",OnlineTime,DbType.Int32);
            return sp;
		}

		/// <summary>
		/// Maps all twenty-one arguments to parameters of the same name. Strings go as
		/// DbType.String, and integers go as Int32 or Int64 by their C# type. Changing a column
		/// type therefore means editing both the signature and the matching AddParameter line.
		/// </summary>
		public static StoredProcedure P_UserViewLog_Add(long UserInfo_Id,string UserAgent,String Ip,Int64 IPValue,Int32 CountryId,Int32 ProvId,Int32 CityId,String OperatingSystem,Int32 TerminalType,String BrowserName,String BrowserVersion,String MobileBrand,String Resolution,String Language,String PageTitle,String VisitPageUrl,String RefererUrl,Int32 VisitTimes,Int32 IsOldUser,int UserId, string UserName)
		{
		    StoredProcedure sp = new StoredProcedure("P_UserViewLog_Add");
			sp.Command.AddParameter("UserInfo_Id",UserInfo_Id,DbType.Int64);
			sp.Command.AddParameter("UserAgent",UserAgent,DbType.String);
			// Ip goes as text and IPValue as a 64-bit number. Both are passed exactly as given,
			// with no conversion or consistency check between them here.
			sp.Command.AddParameter("Ip",Ip,DbType.String);
			sp.Command.AddParameter("IPValue",IPValue,DbType.Int64);
			sp.Command.AddParameter("CountryId",CountryId,DbType.Int32);
			sp.Command.AddParameter("ProvId",ProvId,DbType.Int32);
			sp.Command.AddParameter("CityId",CityId,DbType.Int32);
			sp.Command.AddParameter("OperatingSystem",OperatingSystem,DbType.String);
			sp.Command.AddParameter("TerminalType",TerminalType,DbType.Int32);
			sp.Command.AddParameter("BrowserName",BrowserName,DbType.String);
			sp.Command.AddParameter("BrowserVersion",BrowserVersion,DbType.String);
			sp.Command.AddParameter("MobileBrand",MobileBrand,DbType.String);
			sp.Command.AddParameter("Resolution",Resolution,DbType.String);
			sp.Command.AddParameter("Language",Language,DbType.String);
			sp.Command.AddParameter("PageTitle",PageTitle,DbType.String);
			sp.Command.AddParameter("VisitPageUrl",VisitPageUrl,DbType.String);
			sp.Command.AddParameter("RefererUrl",RefererUrl,DbType.String);
			sp.Command.AddParameter("VisitTimes",VisitTimes,DbType.Int32);
			sp.Command.AddParameter("IsOldUser",IsOldUser,DbType.Int32);
			sp.Command.AddParameter("UserId",UserId,DbType.Int32);
			sp.Command.AddParameter("UserName",UserName,DbType.String);
            return sp;
		}

                /// <summary>
                /// Sends the whole log as one string parameter rather than as separate fields. Its
                /// format is not checked here and is left to the procedure.
                /// </summary>
                public static StoredProcedure P_UserViewLog_AddTable(string UserViewLog) {
                    StoredProcedure sp = new StoredProcedure("P_UserViewLog_AddTable");
                    sp.Command.AddParameter("UserViewLog", UserViewLog, DbType.String);
                    return sp;
                }
    }
}
