/*
 * Groups a sheet's settings: creation and approval records, the unit, the row and column sections,
 * the grid steps, share entries and update info. The default constructor gives every part a new
 * object and sets both grid steps to zero. The second constructor builds a new instance from an
 * existing one.
 */
using System.Collections.Generic;

using WiringSystem.Model.Foundation;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor
{
    public class SheetInfo
    {
        public SheetInfo()
        {
            Creator = new Creation();
            Approval = new Approval();
            Unit = new Unit();
            RowSection = new SheetSection();
            ColSection = new SheetSection();
            // Both grid steps start at zero.
            GridStepX = 0.0;
            GridStepY = 0.0;
            // Starts as an empty list rather than null, so callers can add entries right away.
            ShareInfo = new List<ShareInformation>();
            UpdateInfo = new Info();            
        }
        /// <summary>
        /// 복사생성자
        /// </summary>
        /// <param name="si"></param>
        public SheetInfo(SheetInfo si)
        {
            // Creator, Approval, Unit and both sections are rebuilt through their own constructors
            // that take the source object, so si and each of these parts must be non-null. The
            // grid steps are doubles and are copied by value.
            Creator = new Creation(si.Creator);
            Approval = new Approval(si.Approval);
            Unit = new Unit(si.Unit);
            RowSection = new SheetSection(si.RowSection);
            ColSection = new SheetSection(si.ColSection);
            GridStepX = si.GridStepX;
            GridStepY = si.GridStepY;
            ShareInfo = si.ShareInfo;
            UpdateInfo = si.UpdateInfo;
        }

        #region Public Properties

        public Creation Creator
        {
            get;
            set;
        }
        public Approval Approval
        {
            get;
            set;
        }
        public Unit Unit
        {
            get;
            set;
        }
        public SheetSection RowSection
        {
            get;
            set;
        }
        public SheetSection ColSection
        {
            get;
            set;
        }
        public double GridStepX
        {
            get;
            set;
        }
        public double GridStepY
        {
            get;
            set;
        }
        //-------------------------------------------------------------
        #region share information
        //-------------------------------------------------------------
        public List<ShareInformation> ShareInfo
        {
            get;
            set;
        }
        //-------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------

        public Info UpdateInfo
        {
            get;
            set;
        }
        #endregion
    }
}
