using System;
using System.Collections.Generic;
using System.Linq;

using ZenbeNex;
using ZenbeNex.Kernel;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.FigureFactory; (no file declares this namespace)
using CircuitDesignPackage.Misc;

using NetDataPkg;
using NetDataAccess;
using CommPackage;

using Lemonade.Mathmatics;

// using Lemonade.CollectionHelper; (no file declares this namespace)

using AccessConfigService;

using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Update;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
// using Lemonade.Utility; (no file declares this namespace)

using ZenbeNex.Util;

using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;

using GuiLabs.Undo;
using ZenbeNex.Command;

using GuiLabs.Utils;

using Microsoft.Win32;

using LayoutAlgorithm;
// using LayoutAlgorithm.Graph; (no file declares this namespace)

namespace CircuitDesignPresentor.Etc
{
    /// <summary>
    /// Find and Modify SymbolLayer of FigureContainer
    /// </summary>
    public partial class SymbolFigureModifier
    {
#if DUPLICATE_COPY // SymbolFigureModifier builds from 051_CircuitDesignPresentor/src/Etc/SymbolFigureModifier.cs; only Do (AboveApp.RepairSymbolFigure) builds from here
        #region Fields
        private readonly IApp _app; 
        private bool _showOutputText;
        private bool _doNotUpdateDB;
        #endregion

        #region Properties
        public bool ShowOutputText
        {
            get { return _showOutputText; }
            set { _showOutputText = value; }
        }
        public bool DoNotUpdateDB
        {
            get { return _doNotUpdateDB; }
            set { _doNotUpdateDB = value; }
        }
        #endregion

        public SymbolFigureModifier(IApp app)
        {
            _app = app;
            ShowOutputText = false;
            DoNotUpdateDB = false;
        }

#endif
        /// <summary>
        /// Runs the repair pass over every level-2 symbol node: fixes hole and cavity markings,
        /// applies template tags, removes stray texts, then sends only the changed containers to
        /// the server. Returns true only when that update was sent and its handshake was not
        /// negative.
        /// </summary>
        public bool Do()
        {
            //Find Nodes from SymbolTree
            Dictionary<string, CVTreeNode> nodes = FindNodes((int)SymbolNodeCatg.SymbolNode);
            if (nodes.Count == 0)
                return false;

            //Find SymbolFc from OutReach
            Dictionary<string, BasicFigureContainer> fcs = DBCommand.GetSymbolFcMapBySymbolIds(nodes.Keys);
            // If the batch lookup returns nothing, the connection is reset and each symbol is
            // fetched one by one; symbols whose container comes back null are skipped.
            if(fcs.Count == 0)
            {
                DBCommand.Reconnect();
                foreach (KeyValuePair<string, CVTreeNode> pair in nodes)
                {
                    BasicFigureContainer fc = DBCommand.GetSymbolFcBySymbolId(pair.Key);
                    if (fc == null)
                        continue;
                    fcs.Add(pair.Key, fc);
                }
            }

            //Convert IncorrectFigures
            Dictionary<string, BasicFigureContainer> correctedFcs = new Dictionary<string, BasicFigureContainer>();
            // One CadControl is shared by all containers, so each container's figures are
            // initialised against it before their categories and texts are inspected.
            CadControl cadControl = new CadControl();
            int cnt = 0;
            if (fcs.Count == 0)
                return false;
            foreach (KeyValuePair<string, BasicFigureContainer> pair in fcs)
            {
                string uniqueKey = pair.Key;
                BasicFigureContainer fc = pair.Value;

                ZenbeNex.Helper.FigureLoaderHelper.InitFigure(cadControl , fc.DefaultFigures);
                
                // All four repairs run on every container with no short-circuit, so each one
                // applies even when an earlier one already changed the figure.
                bool hole = CvtHoleBoundaryCategory(fc);
                bool Cavity = CvtCavityCategory(fc);

                CSTemplateTagUpdator Autoupdator = new CSTemplateTagUpdator(fc);
                bool pinDo = Autoupdator.Do();

                bool rmvIncorrectText = RmvIncorrectText(fc);

                if (hole || Cavity || pinDo  || rmvIncorrectText)   
                {
                    correctedFcs.Add(uniqueKey, fc);
                }

                if (ShowOutputText)
                {
                    // Every key in fcs came from nodes, so this lookup always finds its node.
                    string symbolName = nodes[uniqueKey].Name;
                   
                    if (pinDo)
                        symbolName += "[Sucess]";
                    else
                        symbolName += "[Fail]";

                    symbolName += "(";
                  
                    // Output line format: name, success flag, segment count, then each segment
                    // key, e.g. "X[Sucess](2) = /a /b".
                    symbolName += Autoupdator.OutLineSegments.Count.ToString();
                    symbolName += ") = ";
                    foreach (string text in Autoupdator.OutLineSegments.Keys)
                    {
                        symbolName = symbolName + " /" + text.ToString();
                    }
                    

                    _app.AppendOutputTxt(symbolName);
                    cnt++;
                }
                

            }
            if (ShowOutputText)
                _app.AppendOutputTxt("Total = " + cnt.ToString());


            // With DoNotUpdateDB set, the repairs stay in memory only and the method reports
            // false, just as when nothing changed.
            if (correctedFcs.Count == 0 || DoNotUpdateDB)
                return false;

            //Net Message Update Fcs
            NetMessage message = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddUpdateFigureContainerContent(message, DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString()), CollectionNames.Drawing, correctedFcs);

            MessageSender sender = new MessageSender(message);
            NetMessage res = sender.Send(true);

            if (res == null || res.Handshake < 0)  //handshake < 0 is fail
                return false;

            return true;
        }
#if DUPLICATE_COPY

        /// <summary>
        /// Keeps only level-2 nodes of the requested category from the library "SymbolTree"
        /// document; returns an empty map when that document is missing.
        /// </summary>
        private Dictionary<string, CVTreeNode> FindNodes(int symbolNodeCatg)
        {
            Dictionary<string, CVTreeNode> nodes = new Dictionary<string, CVTreeNode>();

            CVTreeStructure container = NetObjGetter.FindOneDocument<CVTreeStructure>(Tables.library, "SymbolTree", ((int)Apps.IDTW).ToString());
            if (container == null)
                return nodes;

            foreach (CVTreeNode node in container.Nodes.Values)
            {
                if (node.Level != 2)
                    continue;
                if (node.Catg != symbolNodeCatg)
                    continue;
                nodes.Add(node.Id, node);
            }

            return nodes;
        }

        /// <summary>
        /// 심벌 정보에 패턴 홀(구멍) 이 영역정보가 없는경우 영역정보를 기록해준다.
        /// </summary>
        /// <returns>변경된 경우 true</returns>
        private bool CvtHoleBoundaryCategory(IFigureContainer fc)
        {
            if (fc == null)
                return false;

            // Any figure on the hole layer counts as a change, even if it already carries this
            // category and tag, so containers with holes are always re-saved.
            ILayer layer = fc.GetLayer(SymbolLayerCategory.SchmHole.ToString());
            if (layer == null)
                return false;

            if (layer.Figures.Count() == 0)
                return false;

            foreach (IFigure fig in layer.Figures)
            {
                fig.Category = (int)SymbolFigureCategory.SymbolReloadHole;
                fig.Tag = "SymbolHoleArea";
            }

            return true;
        }

        /// <summary>
        /// Text figures tagged "SymbolHoleNum" get the cavity category if they lack it, and legacy
        /// "CircuitHole" texts are retagged to "SymbolHoleNum". Figures without a tag are skipped.
        /// </summary>
        private bool CvtCavityCategory(IFigureContainer fc)
        {
            if (fc == null)
                return false;

            List<IFigure> Holes = new List<IFigure>();
            bool Changed = false;
            foreach (IFigure fig in fc.DefaultFigures)
            {
                IText text = fig as IText;

                if (text == null || fig.Tag == null)
                    continue;

                int cavCatg = (int)SymbolFigureCategory.SymbolReloadCavity;

                if (fig.Tag.ToString() == "SymbolHoleNum")
                {
                    if (!fig.Category.Equals(cavCatg))
                    {
                        fig.Category = cavCatg;
                        Changed = true;
                    }
                }
                if (fig.Tag.ToString() == "CircuitHole")
                {
                    fig.Category = cavCatg;
                    fig.Tag = "SymbolHoleNum";
                    Changed = true;
                }
                
            }

            return Changed;
        }

        /// <summary>
        /// LoadFc 함수로 Load 시 이상한(- or _)텍스트가 발생 시 제거
        /// </summary>
        /// <returns>변경된 경우 true</returns>
        private bool RmvIncorrectText(IFigureContainer fc)
        {
            if (fc == null)
                return false;

            Dictionary<string, IFigure> rmvFigures = new Dictionary<string, IFigure>();

            foreach (IFigure fig in fc.DefaultFigures)
            {
                IText text = fig as IText;

                if (text == null)
                    continue;

                string txt = text.Text.Trim();
                if (txt.Equals("-") || txt.Equals("_"))
                {
                    // Keyed by UniqueName so a figure is deleted only once, and deletion waits
                    // until after the loop so the collection being enumerated is not modified.
                    if (!rmvFigures.ContainsKey(fig.UniqueName))
                        rmvFigures.Add(fig.UniqueName, fig);
                    continue;
                }
            }

            if (rmvFigures.Count == 0)
                return false;

            foreach (KeyValuePair<string, IFigure> pair in rmvFigures)
            {
                fc.DeleteFigure(pair.Value);
            }
            return true;
        }
#endif
    }
}
