/*
 * Panel that sets which users may access a project. It builds a two-column table of user alias
 * (string) and participant flag (bool) from the given users and the existing UserConstraint, then
 * binds it to the grid. The "allow all users" box checks every row and locks the grid and the
 * select-all box. GetUserConstraint writes the panel's state back into the same UserConstraint it
 * was given and returns it. When settings can't be edited, the controls are disabled.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using Localization;

using AccessConfigService;
using CircuitDesignPackage.Setting;
using LocalizationPackage;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;

namespace ProjectSettingUI
{
    public partial class PnlUserConstraint : DevExpress.XtraEditors.XtraUserControl
    {
        private string _projectId;
        private List<string> _users;
        private UserConstraint _uc;
        private bool _canEditSettings;

        /// <summary>
        /// Handlers are attached before Init. So when Init sets ceAllowAllUser to true, its changed
        /// handler can run as well.
        /// </summary>
        public PnlUserConstraint(string projectId, List<string> users, UserConstraint uc, bool canEditSettings)
        {
            InitializeComponent();
            ceSelectAll.EditValueChanged += new EventHandler(ceSelectAll_EditValueChanged);
            ceSelectAll.EditValueChanging += new ChangingEventHandler(ceSelectAll_EditValueChanging);
            ceAllowAllUser.EditValueChanged += new EventHandler(ceAllowAllUser_EditValueChanged);

            _projectId = projectId;
            _users = users;
            _uc = uc;
            _canEditSettings = canEditSettings;

            Init();
            UnActivateControls();
        }

        /// <summary>
        /// Changes _uc in place and replaces ParticipantUsers on every call. When all users are
        /// allowed, the dictionary stays empty. Otherwise it holds every checked alias once, each
        /// with value 0. For example, rows (a,true), (b,false), (a,true) give {a:0}.
        /// </summary>
        public UserConstraint GetUserConstraint()
        {
            _uc.Id = _projectId;

            _uc.NoLimitUserAccess = (bool)ceAllowAllUser.EditValue;

            _uc.ParticipantUsers = new Dictionary<string, int>();

            if (!_uc.NoLimitUserAccess)
            {
                string user = AccessConfiguration.User;

                var dt = gc.DataSource as DataTable;
                if (dt != null)
                {
                    // Columns are read by index because Init names them with localized captions.
                    // Column 0 is the alias and column 1 is the flag.
                    int count = dt.Rows.Count;         
                    for (int i = 0; i < count; i++)
                    {
                        bool select = (bool)dt.Rows[i][1];
                        if (select)
                        {
                            if (_uc.ParticipantUsers.ContainsKey(dt.Rows[i][0] as string))
                            {
                                continue;
                            }
                            _uc.ParticipantUsers.Add(dt.Rows[i][0] as string, 0);
                        }
                    }
                }
            }

            return _uc;
        }

        /// <summary>
        /// Cancels select-all changes while all users are allowed, so the rows can't be unchecked
        /// then.
        /// </summary>
        void ceSelectAll_EditValueChanging(object sender, ChangingEventArgs e)
        {
            bool allowAllUsers = (bool)ceAllowAllUser.EditValue;
            if (allowAllUsers)
            {
                e.Cancel = true;
            }
        }

        void ceSelectAll_EditValueChanged(object sender, EventArgs e)
        {
            bool select = (bool)ceSelectAll.EditValue;
            SelectAll(select);
        }

        /// <summary>
        /// Turning allow-all off unlocks editing, but the rows stay checked from when it was on.
        /// </summary>
        void ceAllowAllUser_EditValueChanged(object sender, EventArgs e)
        {
            bool allowAllUsers = (bool)ceAllowAllUser.EditValue;
            if (allowAllUsers)
            {
                SelectAll(true);

                gv.OptionsBehavior.Editable = false;
                ceSelectAll.Enabled = false;
            }
            else
            {
                gv.OptionsBehavior.Editable = true;
                ceSelectAll.Enabled = true;
            }
        }

        /// <summary>
        /// Sets the participant flag on every row. It does nothing if the grid is not bound to a
        /// DataTable.
        /// </summary>
        private void SelectAll(bool select)
        {
            var dt = gc.DataSource as DataTable;
            if (dt == null) return;
            int count = dt.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                dt.Rows[i][1] = select;
            }
        }

        /// <summary>
        /// Builds and binds the table. Each user is a participant if their name is in
        /// ParticipantUsers, or always if NoLimitUserAccess is set.
        /// </summary>
        private void Init()
        {
            // 创建表格结构
            DataTable dt = new DataTable();
            MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
            string caption0 = localizer.GetCaption(MenuStrings.UserAlias);
            string caption1 = localizer.GetCaption(MenuStrings.Participant);
            dt.Columns.Add((caption0), typeof(string));
            dt.Columns.Add((caption1), typeof(bool));

            bool allowAllUsers = _uc.NoLimitUserAccess;

            foreach (string user in _users)
            {
                bool participant = _uc.ParticipantUsers.ContainsKey(user);

                // 任何用户可用，全部选中
                if (allowAllUsers)
                {
                    participant = true;
                }
                dt.Rows.Add(new object[] { user, participant});
            }

            gc.DataSource = dt;

            // The grid creates its columns when DataSource is assigned, so Columns[0] exists only
            // from here. The alias column is read-only.
            gv.Columns[0].OptionsColumn.AllowEdit = false;

            // 统一设置gv里面文字的字体和大小：http://www.devexpress.com/Support/Center/Question/Details/A777
            foreach (DevExpress.XtraGrid.Columns.GridColumn c in gv.Columns)
            {
                c.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                c.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }

            if (_uc != null && _uc.NoLimitUserAccess)
            {
                ceAllowAllUser.EditValue = true;
                gv.OptionsBehavior.Editable = false;
                ceSelectAll.Enabled = false;
            }

        }

        /// <summary>
        /// Runs after Init, so the loaded values stay visible while nothing can be changed.
        /// </summary>
        private void UnActivateControls()
        {
            if (_canEditSettings) return;

            ceSelectAll.Enabled = false;
            ceAllowAllUser.Enabled = false;
            gc.Enabled = false;
        }
    }
}
