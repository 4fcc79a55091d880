using System;
using NetDataPkg;
// using NetDataPkg.Path.Circuit; (no file declares this namespace)
using NetDataAccess;
using MongoDB.Driver;
using System.Windows.Forms;
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Blocks; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using Gui.ExtendedExplorer; (no file declares this namespace)
using Lemonade;
// using CadLibrary.Project; (no file declares this namespace)
using CircuitDesignPresentor.Sub;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using CircuitDesignPresentor;

namespace Gui.Editor
{
	public partial class PackageEditor : XtraUserControl
	{
		private delegate void Func();

		private delegate void SymbolTreeMainAdderDelegate();

		private void GrouppingItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SubHelper.Groupping(_app);
		}
	}
}
