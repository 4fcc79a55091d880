/*
 * Builds DataTables for usage charts and a usage grid from the usage records in the user-auth
 * database. The two chart methods aggregate UseAmtMgr_D detail rows per period and pack each
 * period's per-module counts into a slash-separated string in a dictionary. They then unpack those
 * strings by position, emitting one Program/Date/Value row per period and program type, with 0 for
 * periods that have no data. The grid method joins UseAmtMgr_M rows to UseAmtMgr_D detail rows and
 * UserMgr_M users over a date range, and resolves team codes through TeamMgr. All methods are
 * static and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
// using WiringSystem.Model.UserAuthMgrModel; (no file declares this namespace)

namespace WiringSystem.Presentor.Management.UserAuthMgr
{
    public static class UseAmountProcessor
    {
        /// <summary>
        /// MONTH and DAY are the two DateType values the daily chart recognizes; the grouping step
        /// compares against the literal "MONTH" while the loop bound uses these fields, so both
        /// must keep the same text.
        /// </summary>
        static string MONTH = "MONTH";
        static string DAY = "DAY";
        /// <summary>
        /// 일별 그래프를 위한 데이터.
        /// DesignHarness:LibraryHarness/CostAnalysis/SubHarness/DsvHarness/FBDHarness/AssembleHarness/ViewerHarness/SymboManager
        /// </summary>
        public static DataTable GetChartDataUseAmountByDay( string DateType, string UserSelectDate )
        {
            // chk is the separator placed between UserSelectDate and the two-digit period number
            // when building lookup keys; Dtt holds the key for the current period.
            string chk = "-"; string Dtt = "";
            // The first grouping is per period and OrgUserId, and it turns each module's maximum
            // connection count into a 0/1 flag, so a user counts once per period however many rows
            // or connections they have. Regrouping by period and summing the flags gives the
            // number of distinct OrgUserIds per module; e.g. counts 3 and 0 for one user give flag
            // 1, and with a second flagged user the day's Design count is 2. In MONTH mode the
            // date is cut at its last '-' ("YYYY-MM-DD" becomes "YYYY-MM"). StartsWith keeps only
            // the selected year or month.
            var UadDic = HarnessAppSettings.UserAuthManagerDB.Items<UseAmtMgr_D>()
                    .GroupBy( Uad => new
                    {
                        Date = DateType.Equals( "MONTH" ) ? Uad.Date.Substring( 0, Uad.Date.LastIndexOf( '-' ) ) : Uad.Date,
                        OrgUserId = Uad.OrgUserId
                    } )
                    .Where( UadGroup => UadGroup.Key.Date.StartsWith( UserSelectDate ) )
                    .Select( UadGroup => new
                    {
                        Date = UadGroup.Key.Date,
                        DesignUseAmount = UadGroup.Max( d => d.HDesignConnCnt ) == 0 ? 0 : 1,
                        LibraryUseAmount = UadGroup.Max( l => l.LibraryConnCnt ) == 0 ? 0 : 1,
                        CostUseAmount = UadGroup.Max( c => c.CostConnCnt ) == 0 ? 0 : 1,
                        SubUseAmount = UadGroup.Max( s => s.SubConnCnt ) == 0 ? 0 : 1,
                        DsvUseAmount = UadGroup.Max( s => s.DsvConnCnt ) == 0 ? 0 : 1,
                        FBDUseAmount = UadGroup.Max( s => s.FbdConnCnt ) == 0 ? 0 : 1,
                        RnlUseAmount = UadGroup.Max( s => s.RnlConnCnt ) == 0 ? 0 : 1,
                        ViewerUseAmount = UadGroup.Max( s => s.ViewerConnCnt ) == 0 ? 0 : 1,
                        SymbolUseAmount = UadGroup.Max( s => s.SymbolConnCnt ) == 0 ? 0 : 1,
                        RemoteServerUseAmount = UadGroup.Max( s => s.RemoteServerConnCnt ) == 0 ? 0 : 1,
                    } )
                    .GroupBy( Data => new { Date = Data.Date } )
                    .Select( DateGroup => new
                    {
                        Date = DateGroup.Key.Date,
                        DayDesignUseCnt = DateGroup.Sum( d => d.DesignUseAmount ),
                        DayLibraryUseCnt = DateGroup.Sum( d => d.LibraryUseAmount ),
                        DayCostUseCnt = DateGroup.Sum( d => d.CostUseAmount ),
                        DaySubUseCnt = DateGroup.Sum( d => d.SubUseAmount ),
                        DayDsvUseCnt = DateGroup.Sum( d => d.DsvUseAmount ),
                        DayFBDUseCnt = DateGroup.Sum( d => d.FBDUseAmount ),
                        DayAssembleUseCnt = DateGroup.Sum( d => d.RnlUseAmount ),
                        DayViewerUseCnt = DateGroup.Sum( d => d.ViewerUseAmount ),
                        DaySymbolUseCnt = DateGroup.Sum( d => d.SymbolUseAmount ),
                        DayRemoteServerUseCnt = DateGroup.Sum( d => d.RemoteServerUseAmount ),
                    } ).ToDictionary( Day => Day.Date, UseCnt => UseCnt.DayDesignUseCnt + "/" + UseCnt.DayLibraryUseCnt + "/" + UseCnt.DayCostUseCnt +
                        "/" + UseCnt.DaySubUseCnt + "/" + UseCnt.DayDsvUseCnt + "/" + UseCnt.DayFBDUseCnt + "/" + UseCnt.DayAssembleUseCnt + "/" + UseCnt.DayViewerUseCnt +
                        "/" + UseCnt.DaySymbolUseCnt + "/" + UseCnt.DayRemoteServerUseCnt );

            // Rows are added period by period, so each period carries one row per matched program
            // type in enum order.
            DataTable DT = new DataTable( "ModuleUseCount" );
            DT.Columns.Add( "Program", typeof( string ) );
            DT.Columns.Add( "Date", typeof( string ) );
            DT.Columns.Add( "Value", typeof( int ) );

            // DayCnt is 12 in MONTH mode and, in DAY mode, the number of days in the month parsed
            // from the first two '-' parts of UserSelectDate; e.g. month 02 of a non-leap year
            // gives 28. Any other DateType leaves it 0, and the table comes back with columns but
            // no rows.
            int DayCnt = 0;
            if( DateType.Equals( MONTH ) ) DayCnt = 12;
            if (DateType.Equals(DAY)) DayCnt = DateTime.DaysInMonth(Convert.ToInt32( UserSelectDate.Split('-')[0] ), Convert.ToInt32(UserSelectDate.Split('-')[1]));

            for( int i = 1; i <= DayCnt; i++ )
            {
                // PadLeft turns 7 into "07", so in DAY mode with "YYYY-MM" the key is
                // "YYYY-MM-07", matching the full dates grouped above; in MONTH mode with a year
                // "YYYY" it becomes "YYYY-07".
                Dtt = UserSelectDate + chk + i.ToString().PadLeft( 2,'0' );
                // Each enum value matching one of the ten checks below adds exactly one row, and
                // other enum members add none. A missing key yields 0 so the chart has a point for
                // every period.
                foreach( ProgramType PT in Enum.GetValues( typeof( ProgramType ) ) )
                {
                    // The integer i goes into the string Date column as its text form. Each split
                    // index must match the position of that module in the ten-value string built
                    // above: Design, Library, Cost, Sub, Dsv, FBD, Rnl, Viewer, Symbol,
                    // RemoteServer.
                    if( PT == ProgramType.Design ) DT.Rows.Add( PT.ToString(), i, UadDic.ContainsKey( Dtt ) ? Convert.ToInt32( UadDic[Dtt].Split( '/' ) [0] ) : 0 );
                    if( PT == ProgramType.Library ) DT.Rows.Add( PT.ToString(), i, UadDic.ContainsKey( Dtt ) ? Convert.ToInt32( UadDic[Dtt].Split( '/' )[1] ) : 0 );
                    if( PT == ProgramType.Cost ) DT.Rows.Add( PT.ToString(), i, UadDic.ContainsKey( Dtt ) ? Convert.ToInt32( UadDic[Dtt].Split( '/' )[2] ) : 0 );
                    if( PT == ProgramType.Sub ) DT.Rows.Add( PT.ToString(), i, UadDic.ContainsKey( Dtt ) ? Convert.ToInt32( UadDic[Dtt].Split( '/' )[3] ) : 0 );
                    if( PT == ProgramType.Dsv ) DT.Rows.Add( PT.ToString(), i, UadDic.ContainsKey( Dtt ) ? Convert.ToInt32( UadDic[Dtt].Split( '/' )[4] ) : 0 );
                    if( PT == ProgramType.Fbd ) DT.Rows.Add( PT.ToString(), i, UadDic.ContainsKey( Dtt ) ? Convert.ToInt32( UadDic[Dtt].Split( '/' )[5] ) : 0 );
                    if (PT == ProgramType.Rnl) DT.Rows.Add(PT.ToString(), i, UadDic.ContainsKey(Dtt) ? Convert.ToInt32(UadDic[Dtt].Split('/')[6]) : 0);
                    if (PT == ProgramType.Viewer) DT.Rows.Add(PT.ToString(), i, UadDic.ContainsKey(Dtt) ? Convert.ToInt32(UadDic[Dtt].Split('/')[7]) : 0);
                    if (PT == ProgramType.Symbol) DT.Rows.Add(PT.ToString(), i, UadDic.ContainsKey(Dtt) ? Convert.ToInt32(UadDic[Dtt].Split('/')[8]) : 0);
                    if (PT == ProgramType.RemoteServer) DT.Rows.Add(PT.ToString(), i, UadDic.ContainsKey(Dtt) ? Convert.ToInt32(UadDic[Dtt].Split('/')[9]) : 0);
                }
            }
            return DT;
        }
        
        /// <summary>
        /// 월별 그래프. 
        /// DesignHarness:LibraryHarness/CostAnalysis/SubHarness/DsvHarness/FBDHarness
        /// </summary>
        public static DataTable GetChartDataUseAmountByMonth()
        {
            // Unlike the daily chart, this sums raw connection counts instead of flagging users,
            // and it covers six modules. Rows are grouped by full date, the date is cut to its
            // first seven characters, and then rows are regrouped by month number with the leading
            // zero trimmed plus "월", e.g. "YYYY-03-DD" → "YYYY-03" → "3월". The year drops out of
            // the key, so the same month of different years is summed together. A date shorter
            // than seven characters makes Substring throw.
            var UsageMonthInfo = HarnessAppSettings.UserAuthManagerDB.Items<UseAmtMgr_D>()
                .GroupBy( Uad => new { Date = Uad.Date } )
                .Select(
                    UadGroup => new
                    {
                        Date = UadGroup.Key.Date.Substring( 0, 7 ),
                        DesignUseAmount = UadGroup.Sum( d => d.HDesignConnCnt ),
                        LibraryUseAmount = UadGroup.Sum( l => l.LibraryConnCnt ),
                        CostUseAmount = UadGroup.Sum( c => c.CostConnCnt ),
                        SubUseAmount = UadGroup.Sum( s => s.SubConnCnt ),
                        DsvUseAmount = UadGroup.Sum( s => s.DsvConnCnt ),
                        FBDUseAmount = UadGroup.Sum( s => s.FbdConnCnt )
                    }
                ).GroupBy( Data => new { Date = Data.Date.Split( '-' )[1].TrimStart( '0' ) + "월" } )
                .Select( DateGroup => new
                {
                    Date = DateGroup.Key.Date,
                    DayDesignCnt = DateGroup.Sum( d => d.DesignUseAmount ),
                    DayLibraryCnt = DateGroup.Sum( d => d.LibraryUseAmount ),
                    DayCostCnt = DateGroup.Sum( d => d.CostUseAmount ),
                    DaySubCnt = DateGroup.Sum( d => d.SubUseAmount ),
                    DayDsvCnt = DateGroup.Sum( d => d.DsvUseAmount ),
                    DayFBDCnt = DateGroup.Sum( d => d.FBDUseAmount ),
                } ).ToDictionary( UM => UM.Date, 
                    UM => UM.DayDesignCnt + "/" + UM.DayLibraryCnt + "/" + UM.DayCostCnt + "/" + UM.DaySubCnt + "/" + UM.DayDsvCnt + "/" + UM.DayFBDCnt );

            // Same Program/Date/Value layout as the daily chart, but Date holds the month label.
            DataTable DataTabl = new DataTable( "UseAmount" );
            DataTabl.Columns.Add( "Program", typeof( string ) );
            DataTabl.Columns.Add( "Date", typeof( string ) );
            DataTabl.Columns.Add( "Value", typeof( int ) );

            // These labels must equal the keys built above character for character; months with no
            // data get 0.
            List<string> Dates = new List<string>() { "1월", "2월", "3월", "4월", "5월", "6월", "7월", "8월", "9월", "10월", "11월", "12월" };
            foreach( string Date in Dates )
            {
                // Only six program types get rows here, so Rnl, Viewer, Symbol and RemoteServer
                // never appear in the monthly chart. The indexes follow the six-value order
                // Design, Library, Cost, Sub, Dsv, FBD.
                foreach( ProgramType PT in Enum.GetValues( typeof( ProgramType ) ) )
                {
                    if( PT == ProgramType.Design ) DataTabl.Rows.Add( PT.ToString(), Date, UsageMonthInfo.ContainsKey( Date ) ? Convert.ToInt32( UsageMonthInfo[Date].Split( '/' )[0] ) : 0 );
                    if( PT == ProgramType.Library ) DataTabl.Rows.Add( PT.ToString(), Date, UsageMonthInfo.ContainsKey( Date ) ? Convert.ToInt32( UsageMonthInfo[Date].Split( '/' )[1] ) : 0 );
                    if( PT == ProgramType.Cost ) DataTabl.Rows.Add( PT.ToString(), Date, UsageMonthInfo.ContainsKey( Date ) ? Convert.ToInt32( UsageMonthInfo[Date].Split( '/' )[2] ) : 0 );
                    if( PT == ProgramType.Sub ) DataTabl.Rows.Add( PT.ToString(), Date, UsageMonthInfo.ContainsKey( Date ) ? Convert.ToInt32( UsageMonthInfo[Date].Split( '/' )[3] ) : 0 );
                    if( PT == ProgramType.Dsv ) DataTabl.Rows.Add( PT.ToString(), Date, UsageMonthInfo.ContainsKey( Date ) ? Convert.ToInt32( UsageMonthInfo[Date].Split( '/' )[4] ) : 0 );
                    if( PT == ProgramType.Fbd ) DataTabl.Rows.Add( PT.ToString(), Date, UsageMonthInfo.ContainsKey( Date ) ? Convert.ToInt32( UsageMonthInfo[Date].Split( '/' )[5] ) : 0 );
                }
            }
            return DataTabl;
        }

        /// <summary>
        /// Returns one row for each UseAmtMgr_M record that is dated within StartDd..EndDd
        /// inclusive, whose user exists in UserMgr_M, and which has a matching detail row. UserMDic
        /// maps Date + UserId to a connection status, and records without an entry get 2.
        /// </summary>
        public static DataTable GetUseAmountData(Dictionary<string, int> UserMDic, DateTime StartDd, DateTime EndDd)
        {
            Stopwatch SelectTime = Stopwatch.StartNew();
            // Dates are compared as strings against StartDd and EndDd formatted with the current
            // culture's short date pattern, so stored dates must use that pattern for the range to
            // hold. Two detail rows with the same Date + UserId + OrgUserId key make ToDictionary
            // throw. The value order here puts Rnl before Fbd: Design, Library, Cost, Sub, Dsv,
            // Rnl, Fbd, Symbol.
            var UadDic = HarnessAppSettings.UserAuthManagerDB.Items<UseAmtMgr_D>().Where(ud => String.Compare(ud.Date, StartDd.ToShortDateString()) >= 0
                                                                                    && !(String.Compare(ud.Date, EndDd.ToShortDateString()) > 0))
                                                .ToDictionary(u => u.Date + u.UserId + u.OrgUserId,
                                                u => u.HDesignConnCnt + "/" + u.LibraryConnCnt + "/" + u.CostConnCnt + "/" + u.SubConnCnt + "/" + u.DsvConnCnt +
                                                    "/" + u.RnlConnCnt + "/" + u.FbdConnCnt + "/" + u.SymbolConnCnt);

            // The user-existence filter runs before the projection, whose Find results are
            // dereferenced for UserTeam and UserNm, and the key filter ensures every UadDic
            // indexer below finds its entry. Module amounts remain strings at this stage.
            var UsageAmountInfo =
                     HarnessAppSettings.UserAuthManagerDB.Items<UseAmtMgr_M>()
                                .Where(Uam => String.Compare(Uam.Date, StartDd.ToShortDateString()) >= 0
                                            && !(String.Compare(Uam.Date, EndDd.ToShortDateString()) > 0))
                                .Where(Uam => HarnessAppSettings.UserAuthManagerDB.Find<UserMgr_M>( u => u.UserId.Equals( Uam.UserId ) ) != null)
                                .Where(Uam => UadDic.ContainsKey(Uam.Date + Uam.UserId + Uam.OrgUserId))
                                .OrderBy( Uam =>Uam.Date )
                                .Select(Uam => new
                                {
                                    Date = Uam.Date,
                                    UserId = Uam.UserId,
                                    UserTeam = HarnessAppSettings.UserAuthManagerDB.Find<UserMgr_M>( u => u.UserId.Equals( Uam.UserId ) ).UserTeam,
                                    UserNm = HarnessAppSettings.UserAuthManagerDB.Find<UserMgr_M>( u => u.UserId.Equals( Uam.UserId ) ).UserNm,
                                    OrgUserId = Uam.OrgUserId,
                                    DayConnCnt = Uam.DayConnCnt,
                                    DesignUseAmount = (UadDic[Uam.Date + Uam.UserId + Uam.OrgUserId]).Split('/')[0],
                                    LibraryUseAmount = (UadDic[Uam.Date + Uam.UserId + Uam.OrgUserId]).Split('/')[1],
                                    CostUseAmount = (UadDic[Uam.Date + Uam.UserId + Uam.OrgUserId]).Split('/')[2],
                                    SubUseAmount = (UadDic[Uam.Date + Uam.UserId + Uam.OrgUserId]).Split('/')[3],
                                    DsvUseAmount = (UadDic[Uam.Date + Uam.UserId + Uam.OrgUserId]).Split('/')[4],
                                    RnlUseAmount = (UadDic[Uam.Date + Uam.UserId + Uam.OrgUserId]).Split('/')[5],
                                    FBDUseAmount = (UadDic[Uam.Date + Uam.UserId + Uam.OrgUserId]).Split('/')[6],
                                    SymbolUseAmount = (UadDic[Uam.Date + Uam.UserId + Uam.OrgUserId]).Split('/')[7],
                                    ConnStatus = UserMDic.ContainsKey(Uam.Date + Uam.UserId) ? UserMDic[Uam.Date + Uam.UserId] : 2,
                                }
                                ).ToList();
            // The stopwatch spans both queries, and its result is only written to the console.
            SelectTime.Stop();
            Console.WriteLine (" Query Time Checking : " + SelectTime.Elapsed); 
            // The column order must match the argument order of Rows.Add below; the Korean headers
            // label the date, name, connection count and connection status.
            DataTable UseAmountTabl = new DataTable("UseAmount");
            UseAmountTabl.Columns.Add("날짜", typeof(string));
            UseAmountTabl.Columns.Add("UserId", typeof(string));
            UseAmountTabl.Columns.Add("UserTeam", typeof(string));
            UseAmountTabl.Columns.Add("이름", typeof(string));
            UseAmountTabl.Columns.Add("접속횟수", typeof(int));
            UseAmountTabl.Columns.Add("Design", typeof(int));
            UseAmountTabl.Columns.Add("Library", typeof(int));
            UseAmountTabl.Columns.Add("Cost", typeof(int));
            UseAmountTabl.Columns.Add("Sub", typeof(int));
            UseAmountTabl.Columns.Add("Dsv", typeof(int));
            UseAmountTabl.Columns.Add("RnI", typeof(int));
            UseAmountTabl.Columns.Add("Fbd", typeof(int));
            UseAmountTabl.Columns.Add("Sym", typeof(int));
            UseAmountTabl.Columns.Add("접속", typeof(int));

            // When TeamMgr holds the same Code more than once, the first Value is kept and later
            // ones are skipped, which avoids Add's duplicate-key exception.
            Dictionary<string, string> TeamInfoDic = new Dictionary<string, string>();
            var TeamInfo = HarnessAppSettings.UserAuthManagerDB.Items<TeamMgr>();

            foreach (var TM in TeamInfo)
            {
                if( TeamInfoDic.ContainsKey( TM.Code ) ) continue;
                TeamInfoDic.Add( TM.Code , TM.Value );
            }
            string UserTeamStr;
            foreach( var UInfo in UsageAmountInfo )
            {
                // A team code with no TeamMgr entry shows the text "Null" in the cell.
                UserTeamStr = TeamInfoDic.ContainsKey(UInfo.UserTeam) ? TeamInfoDic[UInfo.UserTeam] : "Null";
                // The DataTable converts the string amounts to the int columns, so a non-numeric
                // amount would throw here.
                UseAmountTabl.Rows.Add(UInfo.Date,UInfo.UserId,UserTeamStr,UInfo.UserNm,UInfo.DayConnCnt,UInfo.DesignUseAmount,UInfo.LibraryUseAmount,
                    UInfo.CostUseAmount,UInfo.SubUseAmount,UInfo.DsvUseAmount,UInfo.RnlUseAmount,UInfo.FBDUseAmount,UInfo.SymbolUseAmount,UInfo.ConnStatus );
            }
            return UseAmountTabl;
        }
    }
}
