/*
 * A paste-mode chooser: OK is enabled only while a radio item is selected, and Enter in the group
 * clicks it.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
// using static Lemonade.CollectionHelper.Collection2; (no file declares this class)

namespace CircuitDesignPresentor.Gui.Etc
{
	public partial class FrmSelectPasteMode : XtraForm
	{
		public FrmSelectPasteMode()
		{
			InitializeComponent();
			btnOk.Enabled = rgCopyMode.SelectedIndex >= 0;
			rgCopyMode.SelectedIndexChanged += (s, e) => btnOk.Enabled = rgCopyMode.SelectedIndex >= 0;
			rgCopyMode.KeyDown += rgCopyMode_KeyDown;
		}

		public CopyMode SelCopyMode
		{
			// The selected index is cast straight to CopyMode, so item order must match the enum
			// values.
			get { return (CopyMode)rgCopyMode.SelectedIndex; }
		}

		private void rgCopyMode_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) btnOk.PerformClick();
		}
	}
}
