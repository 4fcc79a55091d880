/*
 * Keeps exactly one application mode checked among ribbon check items keyed by integer codes, and
 * runs the matching activation delegate when the choice changes. The constructor unchecks every
 * item, hooks their clicks, then checks and activates code 0. A click is refused while any design
 * is open.
 */
using ComponentsDlgs;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Localization;
using LocalizationPackage;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CircuitDesignMain
{
	internal class AppActivationController
	{
		public delegate void SetAppActivation();

		private readonly CircuitDesignPackage.Document.IApp _app;

		private Dictionary<int, BarCheckItem> _items;

		private Dictionary<int, SetAppActivation> _activateFuncs;

		private int _currAppCode = 0;

		public AppActivationController(CircuitDesignPackage.Document.IApp app, Dictionary<int, BarCheckItem> items, Dictionary<int, SetAppActivation> activateFuncs)
		{
			_app = app;
			_items = items;
			_activateFuncs = activateFuncs;

			foreach (var item in items.Values)
			{
				item.Checked = false;
				item.ItemClick += new ItemClickEventHandler(ChkItem_Click);
			}

			// Both dictionaries need key 0, which also matches the starting _currAppCode.
			items[0].Checked = true;
			Set(0);
		}

		private void ChkItem_Click(object sender, ItemClickEventArgs e)
		{
			BarCheckItem chkItem = e.Item as BarCheckItem;
			if (chkItem == null) return;

			bool checkedStatus = chkItem.Checked;

			if (_app.LiveDesigns.Count > 0)
			{
				// Flips the item back so the visible selection stays as it was.
				chkItem.Checked = !(checkedStatus);
                var msloc = _app.Localizer;
    
				string noti = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.mssg_CloseDesignsBeforeChangeApp);
				string caption = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.ttl_ChangeApp);
				XtraMessageBox.Show(noti, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				// An unchecked state here means the current item was clicked again; it is
				// re-checked so one item always stays selected.
				if (!checkedStatus)
				{
					chkItem.Checked = true;
					return;
				}
				Init();
				chkItem.Checked = true;
				// Tag must hold a boxed int that is a key of _activateFuncs, or the cast or lookup
				// throws.
				int modifiedKey = (int)chkItem.Tag;
				if (_currAppCode == modifiedKey) return;
				_currAppCode = modifiedKey;

				Set(modifiedKey);
			}
		}

		private void Init()
		{
			foreach (var item in _items.Values)
			{
				item.Checked = false;
			}
		}
		private void Set(int appCode)
		{
			_activateFuncs[appCode].Invoke();
		}
	}
}
