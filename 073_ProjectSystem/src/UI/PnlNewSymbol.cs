using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CircuitDesignPackage;
using CircuitDesignPackage.Client;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Entity.Geometry;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Entity.Unit;
using CircuitDesignPackage.IO;
using CircuitDesignPackage.User;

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
using NetDataPkg.Helper;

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
using CircuitDesignPackage.Entity.Graph;
using CircuitDesignPackage.Entity.Terminal;
using WireHarnessEntity = CircuitDesignPackage.Entity.Unit.WireHarnessEntity;
using ServerCommon = CircuitDesignPackage.Document.ServerCommon;
using CircuitDesignPackage.Document;
using CircuitDesignCommands;
using CircuitDesignCommands.Param;
// using Lemonade.Input; (no file declares this namespace)
using FileDlgExtenders;
using System.Security.AccessControl;
using System.Security.Principal;

// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Graph; (no file declares this namespace)
// using Lemonade.Graph.Extension; (no file declares this namespace)
// using Lemonade.Utility.Extension; (no file declares this namespace)
using CircuitDesignPackage.Entity.Custom;
using CircuitDesignPackage.Entity.Gesture;
using Ionic.Zip;

using MongoRepository;
using MongoDRepository.Mongo;
using MongoCacheUtility;
using MongoServerUtility.Message;
using ProjectSystem.Mongo;
using ProjectSystem.Mongo.Model;
using MongoServerUtility.Caches;
using CircuitDesignPackage.Service;
using MongoDB.Bson;
using Service.Shared;
using MongoServerUtility;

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
