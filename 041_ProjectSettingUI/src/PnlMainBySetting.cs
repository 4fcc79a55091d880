/*
 * Hosts a two-tab settings control. The first tab shows a tree list on the left and whatever
 * control a caller places on the right through AddOnRight. The second tab shows a user-constraint
 * panel for the current project. That panel is built lazily, on a tab switch or through
 * GetUserConstraint, from the project's stored UserConstraint document and the ids of the domain's
 * users. _projectId must be set first, since no panel is built while it is empty.
 */
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Network;
using CommPackage;
using NetDataAccess;
using NetDataPkg;
using System.ComponentModel;
using System.Linq;

namespace ProjectSettingUI
{
    [Localizable(true)]
    public partial class PnlMainBySetting : DevExpress.XtraEditors.XtraUserControl
    {
        #region Properties
        public string _projectId { get; set; }

        private UserConstraint _uc;
        private PnlUserConstraint _puc;
        #endregion

        #region Constructor
        public PnlMainBySetting(bool visible = true)
        {
            InitializeComponent();
            // Passing false hides only the user-constraint tab; the settings tab stays visible.
            UserTabpage.PageVisible = visible;
        }

        /// <summary>
        /// Runs on every page switch in either direction; the user panel is built from the
        /// database only when it does not exist yet or was built for another project.
        /// </summary>
        private void Tab_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // _uc is assigned together with _puc in SetUserConstraint, so it is never null once
            // _puc exists. The short-circuit therefore keeps the Id check from dereferencing null.
            if (_puc == null || _uc.Id != _projectId)
                SetUserConstraint();
        }

        private void SetUserConstraint()
        {
            // With no project id, any previously built panel and document stay in place.
            if (string.IsNullOrEmpty(_projectId)) return;

            var db = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CircuitDesign.ToString());
            _uc = NetObjGetter.FindDocument<UserConstraint>(db, CollectionNames.DgfCDesignConstraint, _projectId);
            // A project with no stored document gets an empty one keyed by its id, so the panel
            // always has a constraint to edit.
            if (_uc == null) _uc = new UserConstraint { Id = _projectId };

            var userid = AccessConfigService.AccessConfiguration.User;
            var currentUser = NetObjGetter.FindDocument<SzUser>("auth", CollectionNames.SzUser, userid);
            var users = NetObjGetter.GetSzUsers(AccessConfigService.AccessConfiguration.Domain);
            var strUsers = users.Select(user => user.Id).ToList();
            _puc = new PnlUserConstraint(_projectId, strUsers, _uc, true);
            _puc.Dock = System.Windows.Forms.DockStyle.Fill;

            // Removing the old panel keeps at most one PnlUserConstraint docked in UserPanel.
            if (UserPanel.Controls.Count != 0)
                UserPanel.Controls.Clear();
            UserPanel.Controls.Add(_puc);
        }
        #endregion

        #region Interface
        public UserConstraint GetUserConstraint()
        {
            this.Tab.Focus();                  // force the UserConstraint change value first.
            if (_puc == null)
                SetUserConstraint();

            // _puc is still null here only when _projectId is empty.
            if (_puc == null) return null;
            return _puc.GetUserConstraint();
        }

        public void InitTabIndex() { this.Tab.SelectedTabPage = SettingTabpage; }

        public void AddOnRight(System.Windows.Forms.Control c)
        {
            // Clearing first keeps at most one control on the right; passing null simply empties
            // the pane.
            this.splitContainerControl1.Panel2.Controls.Clear();
            if (c == null) return;
            c.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Panel2.Controls.Add(c);
        }

        public void ClearOnRight() { this.splitContainerControl1.Panel2.Controls.Clear(); }
        #endregion
    }
}
