using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CircuitDesignPackage;
// using CircuitDesignPackage.Client; (no file declares this namespace)
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Foundation;
// using CircuitDesignPackage.Entity.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Entity.Request;
// using CircuitDesignPackage.Entity.Unit; (no file declares this namespace)
using CircuitDesignPackage.IO;
// using CircuitDesignPackage.User; (no file declares this namespace)

using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;

using DialogUI;
using LocalizationPackage;

using MsgPack;
using CommPackage;

using Lemonade;
// using Lemonade.CollectionHelper.Extension; (no file declares this namespace)
using ZenbeNex;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)

using NetDataPkg;
// using NetDataPkg.Helper; (no file declares this namespace)

using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Cad.Base;
using WW.Cad.IO;
using WW.Cad.Util;
using WW.Drawing;
using WW.Drawing.GDI;
using WW.Drawing.Printing;
using WW.Math;
// using Lemonade.LicenseLib; (no file declares this namespace)
// using CircuitDesignPackage.Entity.Graph; (no file declares this namespace)
// using CircuitDesignPackage.Entity.Terminal; (no file declares this namespace)
// using WireHarnessEntity = CircuitDesignPackage.Entity.Unit.WireHarnessEntity; (no file declares this type)
// using ServerCommon = CircuitDesignPackage.Document.ServerCommon; (no file declares this type)
using CircuitDesignPackage.Document;
using CircuitDesignCommands;
// using CircuitDesignCommands.Param; (no file declares this namespace)
// using Lemonade.Input; (no file declares this namespace)
using FileDlgExtenders;
using System.Security.AccessControl;
using System.Security.Principal;

// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Graph; (no file declares this namespace)
// using Lemonade.Graph.Extension; (no file declares this namespace)
// using Lemonade.Utility.Extension; (no file declares this namespace)
// using CircuitDesignPackage.Entity.Custom; (no file declares this namespace)
// using CircuitDesignPackage.Entity.Gesture; (no file declares this namespace)
using Ionic.Zip;

using MongoRepository;
// using MongoDRepository.Mongo; (no file declares this namespace)
// using MongoCacheUtility; (no file declares this namespace)
// using MongoServerUtility.Message; (no file declares this namespace)
// using ProjectSystem.Mongo; (no file declares this namespace)
// using ProjectSystem.Mongo.Model; (no file declares this namespace)
// using MongoServerUtility.Caches; (no file declares this namespace)
// using CircuitDesignPackage.Service; (no file declares this namespace)
using MongoDB.Bson;
// using Service.Shared; (no file declares this namespace)
// using MongoServerUtility; (no file declares this namespace)

namespace ProjectSystem.UI
{
    /// <summary>
    /// Hosts a tab control filling the whole panel; the tabs are added from outside.
    /// </summary>
    public class PnlNewSymbol : DevExpress.XtraEditors.XtraUserControl
    {
        private DevExpress.XtraTab.XtraTabControl newSymbolControl;
        private System.ComponentModel.IContainer components = null;
        private AppGuis _guis;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.newSymbolControl = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.newSymbolControl)).BeginInit();
            this.SuspendLayout();
            // 
            // newSymbolControl
            // 
            this.newSymbolControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newSymbolControl.Location = new System.Drawing.Point(0, 0);
            this.newSymbolControl.Name = "newSymbolControl";
            this.newSymbolControl.Size = new System.Drawing.Size(1050, 705);
            this.newSymbolControl.TabIndex = 0;
            // 
            // PnlNewSymbol
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.newSymbolControl);
            this.Name = "PnlNewSymbol";
            this.Size = new System.Drawing.Size(1050, 705);
            ((System.ComponentModel.ISupportInitialize)(this.newSymbolControl)).EndInit();
            this.ResumeLayout(false);

        }

        public PnlNewSymbol()
        {
            InitializeComponent();
        }
    }
}
