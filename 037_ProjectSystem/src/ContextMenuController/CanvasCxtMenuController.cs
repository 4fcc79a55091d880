/*
 * Builds and shows the drawing canvas's right-click menu with Paste, Save, Edit, DXF import and
 * Properties items. Do gates the menu on the "Edit Drawing" key in the app's permission map,
 * builds it with CreateCxtMenu and pops it up at the given point on the owner control. Captions
 * come from the app localizer and icons from the AboveApp image collections. Paste and DXF import
 * forward to the AboveApp edit commands, Save and Edit act on the active design, and Properties
 * hands off to ContextMenuHelper.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using DevExpress.Utils.Menu;
using Localization;
using LocalizationPackage;
using DevExpress.LookAndFeel;
using CircuitDesignPackage;
using ZenbeNex.Helper;
using ZenbeNex.Controller;
using ZenbeNex.WW;
using ZenbeNex.View;
using ProjectSystem.Util;
using CircuitDesignPresentor.Network;
using AccessConfigService;
using CircuitDesignPresentor.Util;
using CircuitDesignCommands;
using ProjectSystem.Define;
using ZenbeNex;

namespace ProjectSystem.ContextMenuController
{
	internal class CanvasCxtMenuController : ICxtMenuController
	{
		private readonly IApp _app;

		public CanvasCxtMenuController(IApp app)
		{
			_app = app;
		}

		#region public

		public void Do(Point location, Control ownerControl)
		{
			// The check runs before anything is built, so a user without the key sees no menu at
			// all.
			if (!_app.AuthMgr.AuthPermissions.ContainsKey("Edit Drawing"))
				return;
			DXPopupMenu menu = CreateCxtMenu();
			if (menu == null) return;
			menu.ShowMenu((UserLookAndFeel)null, (IDXMenuManager)null, ownerControl, location);
		}

		public DXPopupMenu CreateCxtMenu()
		{
			MenuLocalizer localizer = _app.Localizer;
			string caption = localizer.GetCaption(MenuStrings.Paste);
			AppGuis guis = Guis();
			Image icon = (guis.GetImage(ImageCollectionIdxKeys.ContextMenu, 22));

			DXPopupMenu menu = new DXPopupMenu();
			menu.Items.Add(new DXMenuItem(caption, new EventHandler(Paste_Click), icon) { Shortcut = Shortcut.CtrlV });

			ICircuitDesign _diagram = _app.ActiveDesign;
			// Save is enabled when there is an undoable action or the design reports
			// EnableSaveDirty. For example, a freshly loaded design with CanUndo false and
			// EnableSaveDirty false gets a greyed-out Save item.
			bool enableSaveDirty = _diagram.ActionManager.CanUndo || _diagram.EnableSaveDirty;

			caption = localizer.GetCaption(MenuStrings.Save);
			icon = (guis.GetImage(ImageCollectionIdxKeys.DiagramNode, 1));
			// BeginGroup draws a separator above Save, splitting Paste from the design commands;
			// Properties at the end starts its own group the same way.
			menu.Items.Add(new DXMenuItem(caption, new EventHandler(SaveDiagram_Click), icon) { Enabled = enableSaveDirty, BeginGroup = true, Shortcut = Shortcut.CtrlS });

			caption = localizer.GetCaption(MenuStrings.Edit);
			icon = (guis.GetImage(ImageCollectionIdxKeys.DiagramNode, 2));
			menu.Items.Add(new DXMenuItem(caption, new EventHandler(EditDesign_Click), icon));

			caption = localizer.GetCaption(MenuStrings.DXFImport);
			icon = (guis.GetImage(ImageCollectionIdxKeys.DiagramNode, 7));
			menu.Items.Add(new DXMenuItem(caption, new EventHandler(Import_Click), icon));

			caption = localizer.GetCaption(MenuStrings.Properties);
			icon = (guis.GetImage(ImageCollectionIdxKeys.ContextMenu, 6));
			menu.Items.Add(new DXMenuItem(caption, new EventHandler(Property_Click), icon) { BeginGroup = true });
			return menu;
		}

		#endregion

		#region Getter

		/// <summary>
		/// Returns the GUI holder only when the app is the concrete AboveApp; for any other IApp it
		/// returns null.
		/// </summary>
		AppGuis Guis()
		{
			AboveApp aboveApp = _app as AboveApp;
			if (aboveApp == null) return null;
			return aboveApp.Guis;
		}

		#endregion

		#region EventHandler

		private void Paste_Click(object sender, EventArgs e)
		{
			AboveApp aboveApp = _app as AboveApp;
			if (aboveApp == null)
				return;
			aboveApp.EditCmds.Paste();
		}

		private void SaveDiagram_Click(object sender, EventArgs e)
		{
			ICircuitDesign currentDesign = _app.ActiveDesign;
			if (currentDesign == null)
				return;
			_app.SaveDiagram(currentDesign, false, false);
		}

		private void EditDesign_Click(object sender, EventArgs e)
		{
			ICircuitDesign currentDesign = _app.ActiveDesign;
			if (currentDesign == null)
				return;

			string activeModule = AccessConfiguration.ActiveModule;
			// Editing makes its own permission check, derived from the active module through
			// AuthUtil, on top of the fixed key checked in Do. If EnabledByAuth refuses, the click
			// does nothing.
			if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(activeModule), true))
				return;
			_app.EditDesign(currentDesign.Id);
		}

		private void Import_Click(object sender, EventArgs e)
		{
			AboveApp aboveApp = _app as AboveApp;
			if (aboveApp == null)
				return;
			aboveApp.EditCmds.ImportDxf();
		}

		private void Property_Click(object sender, EventArgs e)
		{
			// Opening the property panel is left entirely to ContextMenuHelper, which receives the
			// app.
			ContextMenuHelper.PropertyPanelControl(_app);
		}

		#endregion
	}
}
