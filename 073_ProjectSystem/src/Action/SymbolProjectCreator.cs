/*
 * Creates a new symbol project. A dialog collects a name and a category, and the name becomes a
 * level-0 node that is added to the symbol tree document and sent to the server in one message.
 * The node is appended to the app's local symbol project tree only after the server accepts it.
 * When the server holds no tree document yet, a new one with FirstCreate set is passed to the
 * update instead.
 */
using System;
using CircuitDesignPackage.Document;
using LocalizationPackage;
using CommPackage;
using AccessConfigService;
using NetDataPkg;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using NetDataPkg.LibBaseData;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Network;
// using CircuitDesignPackage.Simulation; (no file declares this namespace)
// using CircuitDesignPackage.UserInfo; (no file declares this namespace)
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using CircuitDesignPresentor.Gui;
using CircuitDesignPackage.Misc;
using DevExpress.XtraTreeList;
using ProjectSystem.UI;

namespace ProjectSystem.Action
{
    /// <summary>
    /// Project action run through Do. It returns false on cancel, on an empty name, on a failed or
    /// rejected send, or when the app's symbol tree is not a DevxSymbolMainTree, and true once the
    /// node is shown.
    /// </summary>
    public class SymbolProjectCreator : IProjectAction
    {
        private readonly IApp _app;
        public SymbolProjectCreator(IApp app)
        {
            _app = app;
        }

        public bool Do()
        {
            FrmSymbolProject frmSymbolProject = new FrmSymbolProject
            {
                Text = _app.Localizer.GetCaption(MenuStrings.Symbol_Project_Creation),
            };

            // Any dialog result other than OK, including closing the window, stops here with no
            // server call.
            if (frmSymbolProject.ShowDialog() != DialogResult.OK)
                return false;

            string projectName = frmSymbolProject.GetName;

            if (string.IsNullOrEmpty(projectName))
                return false;

            //심볼 프로젝트는 로직의 root node가 가진다.
            CVTreeStructure cvTreeStructure = NetObjGetter.FindOneDocument<CVTreeStructure>(Tables._tree, "SymbolTree", Apps.SymbolLibrary.ToString());
            // A null lookup means no tree document exists for the SymbolLibrary app.
            if (cvTreeStructure == null)
            {
                cvTreeStructure = new CVTreeStructure()
                {
                    Id = "SymbolTree",
                    FirstCreate = true
                };
            }

            // This message is handed to the tree update, and Add runs on it before the send below,
            // so the new node travels in this one message.
            NetMessage updateNM = new NetMessage(AccessConfiguration.User, Apps.SymbolLibrary.ToString());

            CVTreeNode createSymbolNode = new CVTreeNode();
            createSymbolNode.Name = projectName;
            createSymbolNode.Level = 0;
            createSymbolNode.Catg = frmSymbolProject.GetCategory;

            CVTreeStructureUpdate metaUpdate = new CVTreeStructureUpdate(updateNM, cvTreeStructure, createSymbolNode);
            metaUpdate.Add();

            MessageSender ms = new MessageSender(updateNM);
            NetMessage result = ms.Send(true);

            // A null reply or a negative Handshake counts as failure, and the local tree is left
            // unchanged.
            if (result == null || result.Handshake < 0)
                return false;

            DevxSymbolMainTree symbolProjectTree = _app.SymbolProjectTree as DevxSymbolMainTree;
            if (symbolProjectTree == null)
                return false;

            // The local tree shows the same node object that was sent to the server.
            symbolProjectTree.AppendCountNode(createSymbolNode, 0);

            return true;
        }


    }
}
