/*
 * Shows a project's users in a grid with one permission checkbox each, and writes the checked
 * users back into the UserConstraint it was given. The constructor attaches the checkbox handlers
 * before Init runs, so Init turning on "allow all users" also runs that handler, which checks
 * every row and locks the grid. UnActivateControls runs last so that read-only mode overrides
 * anything Init enabled. PositionSetDataTableCreator builds and fills a separate name/position
 * table for a grid whose position column uses a combo box of localized position names.
 */
using CircuitDesignPackage.Setting;
using LocalizationPackage;
using Localization;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AccessConfigService;

namespace ProjectSettingUI
{
    public partial class PnlUserConstraint : DevExpress.XtraEditors.XtraUserControl
    {
        string _projectId;
        List<string> _users;
        /// <summary>
        /// The same instance is changed and returned by GetUserConstraint rather than a copy.
        /// </summary>
        UserConstraint _uc;
        bool _canEditSettings;

        #region UserControl Events
        public PnlUserConstraint(string projectId, List<string> users,UserConstraint uc, bool canEditSettings)
        {
            InitializeComponent();
            ceSelectAll.EditValueChanged += ceSelectAll_EditValueChanged;
            ceAllowAllUser.EditValueChanged += ceAllowAllUser_EditValueChanged;

            _projectId = projectId;
            _users = users;
            _uc = uc;
            _canEditSettings = canEditSettings;
            Init();
            UnActivateControls();
        }

        /// <summary>
        /// Changes the stored UserConstraint in place and returns it. ParticipantUsers is always
        /// replaced with a new dictionary, so it stays empty when all users are allowed or when no
        /// table is bound.
        /// </summary>
        public UserConstraint GetUserConstraint()
        {
            _uc.Id = _projectId;
            _uc.NoLimitUserAccess = (bool)ceAllowAllUser.EditValue;
            _uc.ParticipantUsers = new Dictionary<string, int>();
            if (!_uc.NoLimitUserAccess)
            {
                var member = AccessConfigService.AccessConfiguration.User;
                DataTable dt = gc.DataSource as DataTable;
                if (dt != null)
                {
                    int r = dt.Rows.Count;
                    for (int i = 0; i < r; i++)
                    {
                        // Column 1 holds the permission flag and column 0 holds the user, matching
                        // the column order Init creates.
                        var chk = (bool)dt.Rows[i][1];
                        if (chk)
                        {
                            // A user listed twice is added only once, always with the value 0.
                            if (!_uc.ParticipantUsers.ContainsKey(dt.Rows[i][0] as string))
                            {
                                _uc.ParticipantUsers.Add(dt.Rows[i][0] as string, 0);
                            }
                        }
                    }
                }
            }
            return _uc;
        }

        private void ceSelectAll_EditValueChanged(object sender, EventArgs e)
        {
            bool chk = (bool)ceSelectAll.EditValue;
            SelectAll(chk);
        }
        /// <summary>
        /// Checking locks the grid with every row ticked and shades the permission column.
        /// Unchecking unlocks the grid but keeps the rows ticked, so the user has to untick them.
        /// </summary>
        private void ceAllowAllUser_EditValueChanged(object sender, EventArgs e)
        {
            bool chk = (bool)ceAllowAllUser.EditValue;
            if (chk)
            {
                SelectAll(true);
                gv.OptionsBehavior.Editable = false;
                EnableChk(true);
                ceSelectAll.Enabled = false;
            }
            else
            {
                gv.OptionsBehavior.Editable = true;
                EnableChk(false);
                ceSelectAll.Enabled = true;
            }
        }
        
        #endregion
        #region Functions
        /// <summary>
        /// Sets the permission flag of every row in the bound table and does nothing if no table is
        /// bound yet.
        /// </summary>
        private void SelectAll(bool select)
        {
            DataTable dt = gc.DataSource as DataTable;
            if (dt == null) return;

            int nr = dt.Rows.Count;
            for (int i = 0; i < nr; i++)
                dt.Rows[i][1] = select;
        }
        /// <summary>
        /// Relies on column 1 existing, which only holds after Init has bound its table. A fully
        /// transparent colour clears the shading.
        /// </summary>
        private void EnableChk(bool chk)
        {
            if (chk)
            {
                gv.Columns[1].AppearanceCell.BackColor = System.Drawing.Color.Gray;
                gv.Columns[1].AppearanceCell.BackColor2 = System.Drawing.Color.White;
            }
            else
            {
                gv.Columns[1].AppearanceCell.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
                gv.Columns[1].AppearanceCell.BackColor2 = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            }
        }
        /// <summary>
        /// Builds the table whose column captions are localized, so other code reaches the columns
        /// by index, never by name. Example: users ["a","b"] with only "b" in ParticipantUsers
        /// gives rows (a,false) and (b,true); with NoLimitUserAccess set, both rows are true.
        /// </summary>
        private void Init()
        {
            DataTable dt = new DataTable();
            MenuLocalizer ml = LocalizerUtil.GetMenuLocalizer();
            var s1 = ml.GetCaption(MenuStrings.User_Email);
            var s2 = ml.GetCaption(MenuStrings.Permission);
            dt.Columns.Add(s1, typeof(string));
            dt.Columns.Add(s2, typeof(bool));

            bool noLimitUserAccess = _uc.NoLimitUserAccess;

            foreach (var user in _users)
            {
                bool bAvailable = _uc.ParticipantUsers.ContainsKey(user);
                if (noLimitUserAccess)
                    bAvailable = true;
                dt.Rows.Add(new object[] { user, bAvailable });
            }

            gc.DataSource = dt;
            // The user column is read-only, so only the permission checkbox can be edited.
            gv.Columns[0].OptionsColumn.AllowEdit = false;
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gv.Columns)
            {
                col.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                col.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }

            if (_uc != null && _uc.NoLimitUserAccess)
            {
                // The grid is already bound here, so the handler this assignment triggers finds
                // the rows to tick.
                ceAllowAllUser.EditValue=true;
                gv.OptionsBehavior.Editable = false;
                ceSelectAll.Enabled = false;
            }

        }
        /// <summary>
        /// When editing is allowed this leaves the state from Init untouched; otherwise it disables
        /// both checkboxes and the whole grid.
        /// </summary>
        private void UnActivateControls()
        {
            if (_canEditSettings)
                return;

            ceSelectAll.Enabled = false;
            ceAllowAllUser.Enabled = false;
            gc.Enabled = false;
        }
        #endregion
    }

    /// <summary>
    /// Supplies a two-column string table of object names and their label positions, plus the grid
    /// setup used to edit it.
    /// </summary>
    public class PositionSetDataTableCreator : IDataTableCreator
    {
        public DataTable Create()
        {
            List<string> headers = new List<string>() { "Name", "Pivot" };
            DataTable dt = new DataTable();
            var f1 = new DataColumn(headers[0], typeof(string));
            var f2 = new DataColumn(headers[1], typeof(string));
            dt.Columns.Add(f1);
            dt.Columns.Add(f2);
            return dt;
        }
        /// <summary>
        /// Stores the position as the raw MiddleRight enum name, while Load stores localized text.
        /// </summary>
        public void AddNewRow(DataTable dt,string objName)
        {
            DataRow dr = dt.NewRow();
            dr[0] = objName;
            dr[1] = NamePositions.MiddleRight.ToString();
            dt.Rows.Add(dr);
        }
        public void AddBunchRows(DataTable dt)
        {
            // Adds one row per default name from SettingFactory, each at MiddleRight.
            List<string> names = SettingFactory.CreateDefaultNames();
            foreach (var objName in names)
            {
                DataRow dr = dt.NewRow();
                dr[0] = objName;
                dr[1] = NamePositions.MiddleRight.ToString();
                dt.Rows.Add(dr);
            }
        }
        public void SetGridColumns(Control c, GridView gv)
        {
            MenuLocalizer ml = LocalizerUtil.GetMenuLocalizer();
            gv.Columns[0].Caption = ml.GetCaption(MenuStrings.Name);
            gv.Columns[1].Caption = ml.GetCaption(MenuStrings.Position);
            gv.Columns[0].OptionsColumn.AllowEdit = false;

            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gv.Columns)
            {
                col.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                col.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }

            // The cast yields null when the control is not a PnlPositionSet, yet pnl is still used
            // when the handler is attached below.
            PnlPositionSet pnl = c as PnlPositionSet;
            var gcPosition = gv.Columns[1];
            var rep = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            // With text editing turned off, only the localized position names offered in the list
            // can be picked.
            rep.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            var names = Enum.GetNames(typeof(NamePositions));
            foreach (var str in names)
            {
                var s = ConvertorVariable.PositionToLocalizer(str);
                rep.Items.Add(s);
            }
            gcPosition.ColumnEdit = rep;
            rep.EditValueChanged += pnl.ricb_EditValueChanged;
        }
        /// <summary>
        /// Appends one row per entry in ps.NamePositions, skipping keys that ConvertorVariable does
        /// not recognise as system variables. Both cells hold localized text.
        /// </summary>
        public static void Load(DataTable dt, PositionSet ps)
        {
            foreach (var kv in ps.NamePositions)
            {
                var k = kv.Key;
                var v = kv.Value;
                
                if (!ConvertorVariable.ExistSystemVariable(k))
                    continue;

                DataRow row = dt.NewRow();
                row[0] = ConvertorVariable.SystemVariableToLocalizer(k);
                row[1] = ConvertorVariable.PositionToLocalizer(v.BasicPosition.ToString());
                dt.Rows.Add(row);
            }
        }
    }
}
