// Written from their callers because no file of the tree held them: the rows the formboard (FBD)
// screens bind to their grids.
//   LibJigSCRevDataGrid   SpecificationManagementForm's jig and test-pin revision grids: one row per
//                         revision (content, user, date), columns "Content", "UserName", "Date".
//   LibPinLengthDataGrid  the pin length grid of the same form; it takes the same six values as its
//                         twin LibPinLengthOptDataGrid (type, as-is/to-be length and thickness, to-be
//                         pin name), so it names them the same.
//   ShareRevisionGrid     UserListForm's share history: the approver and requester of each share and
//                         the approval date; the form hides every column but the date by name.
using System;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public class LibJigSCRevDataGrid
    {
        public LibJigSCRevDataGrid(string content, string userName, DateTime date)
        {
            Content = content;
            UserName = userName;
            Date = date;
        }

        public string Content { get; set; }
        public string UserName { get; set; }
        public DateTime Date { get; set; }
    }

    public class LibPinLengthDataGrid
    {
        public LibPinLengthDataGrid(string sType, double sAsisLength, double sTobeLength,
            double sAsisThickness, double sTobeThickness, string sTobePinName)
        {
            Type = sType;
            AsisLength = sAsisLength;
            TobeLength = sTobeLength;
            AsisThickness = sAsisThickness;
            TobeThickness = sTobeThickness;
            TobePinName = sTobePinName;
        }

        public string Type { get; set; }
        public double AsisLength { get; set; }
        public double TobeLength { get; set; }
        public double AsisThickness { get; set; }
        public double TobeThickness { get; set; }
        public string TobePinName { get; set; }
    }

    public class ShareRevisionGrid
    {
        public ShareRevisionGrid(string id, string appUserName, string appDepartment, string appDescription,
            string reqUserName, string reqDepartment, string reqDescription, string date)
        {
            ID = id;
            AppUserName = appUserName;
            AppDepartment = appDepartment;
            AppDescription = appDescription;
            ReqUserName = reqUserName;
            ReqDepartment = reqDepartment;
            ReqDescription = reqDescription;
            Date = date;
        }

        public string ID { get; set; }
        public string AppUserName { get; set; }
        public string AppDepartment { get; set; }
        public string AppDescription { get; set; }
        public string ReqUserName { get; set; }
        public string ReqDepartment { get; set; }
        public string ReqDescription { get; set; }
        public string Date { get; set; }
    }
}
