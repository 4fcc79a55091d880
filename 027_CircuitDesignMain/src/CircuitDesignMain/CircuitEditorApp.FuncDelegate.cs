using System;
using System.Drawing;
using System.Net.Security;
using System.Security.AccessControl;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
using ProjectSystem;
using Lemonade;
// using PythonScriptSupport; (no file declares this namespace)
using ZenbeNex;
using DevExpress.XtraNavBar;
// using LemonadeEditor.Resources; (no file declares this namespace)
using DevExpress.XtraRichEdit;
// using Lemonade.Network; (no file declares this namespace)
using NetDataAccess;
using CircuitDesignMain.Properties;
using DevExpress.Images;
using DevExpress.XtraEditors;
using AccessConfigService;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;
using LocalizationPackage;
using Localization;
// using Lemonade.Common; (no file declares this namespace)
// using Lemonade.Undo; (no file declares this namespace)
// using Lemonade.Undo.Commands; (no file declares this namespace)
// using NetDataAccess.Message; (no file declares this namespace)
using Image = System.Drawing.Image;
// using CircuitDesignPackage.Apps.Library; (no file declares this namespace)
// using CircuitDesignPackage.Apps.Library.Entity; (no file declares this namespace)
// using CircuitDesignPackage.Apps.Library.Service; (no file declares this namespace)

namespace CircuitDesignMain
{
    public partial class CircuitEditorApp : RibbonForm
    {
        // ReSharper disable InconsistentNaming
        private delegate void Func();
    }
}
