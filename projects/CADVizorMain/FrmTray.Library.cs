// The tray's Library entry: the library tool NewLibrary.FrmLibrary (033_), on the application core
// the design program uses (ProjectSystem.AboveApp) without the design program's windows, with the
// logged-in user's rights. FrmLibrary asks its authorization map for four entries; the tray fills
// them from the user's permissions: LibraryEdit from "Edit Data Library" (as the part editor asks),
// SymbolEdit from "Edit Symbol Library", EcdCompare and Dataportal from permissions of those names
// (listed under Library in BasePermissions.xml for this build).
using System.Collections.Generic;
using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Network;
using NetDataAccess;
using NetDataPkg;
using NewLibrary;
using ProjectSystem;

namespace CADVizorMain
{
    public partial class FrmTray
    {
        partial void OpenLibrary()
        {
            // The core's command managers read the output tab panel's height; the library tool has none to show.
            var app = new AboveApp(new AppGuis { OutputTabControl = new DevExpress.XtraTab.XtraTabControl() });
            SzUserDtl detail = NetObjGetter.FindDocument<SzUserDtl>(DatabaseNames.Auth, CollectionNames.UserDtl, AccessConfiguration.User);
            var auth = new AuthManager { Domain = AccessConfiguration.Domain, User = AccessConfiguration.User };
            if (detail != null) auth.Permissions = detail.Permissions;
            auth.SetAuthManager();
            app.AuthMgr = auth;

            var authMap = new Dictionary<string, bool>
            {
                { NewLibraryCols.LibraryEdit, auth.EnabledByAuth("Edit Data Library") },
                { NewLibraryCols.SymbolEdit, auth.EnabledByAuth("Edit Symbol Library") },
                { NewLibraryCols.EcdCompare, auth.EnabledByAuth(NewLibraryCols.EcdCompare) },
                { NewLibraryCols.Dataportal, auth.EnabledByAuth(NewLibraryCols.Dataportal) },
            };
            new FrmLibrary(app, authMap).Show();
        }
    }
}
