/*
 * Builds manufacturing report rows and undoable drawing edits. One method adds a shield row for
 * each shielded material in a wire list. Two methods build action lists: one replaces or removes
 * an option-expression text, the other updates a bundle's length and tape text. One method walks
 * the connectivity parent chain to test a selection. The action builders copy the parent entity
 * and its SchmConn, edit the copies, and queue old/new pairs plus figure creations and deletions
 * in an EntityOperationInfo. They pass that to MfgComponentCreation and return its ExecutionItems,
 * or null when a lookup fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPresentor.Menus;
using System.Windows.Forms;
using GuiLabs.Undo;
using ZenbeNex;
using CircuitDesignPackage;
using Lemonade.Mathmatics;
using CadControl;

using CircuitDesignPresentor.Dialogs.FunctionSetting.Mfg;
using CircuitDesignPresentor.Dialogs.FunctionSetting.Components.Wire;
using CircuitDesignPresentor.ViewModelProvider.GridControl;
using CircuitDesignPackage.Document;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
// using Lemonade.Export; (no file declares this namespace)
using NPOI.HSSF.UserModel;
using System.IO;



namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        /// <summary>
        /// Adds one "Shield" row per distinct MAT among shielded rows (WireType "ShieldCore" or MAT
        /// containing "_BS"), inserting into mfgwd in place and returning the same list; an empty
        /// list returns null. Example: rows A and B with MAT "X_BS" and highest Pair "7" produce
        /// one shield "A.WIRE#" with Pair "8" inserted before A, after which A, B and the shield
        /// all carry Pair "8".
        /// </summary>
        public static System.ComponentModel.BindingList<CircuitDesignPackage.Report.MFGWireData> Wireaaaaaa(System.ComponentModel.BindingList<CircuitDesignPackage.Report.MFGWireData> mfgwd)
        {
            if (mfgwd.Count == 0) return null;
            // Stays 0 when no Pair parses as an integer, so the first shield then gets "0".
            int ShieldPair = 0;
            Dictionary<string, string> SheildPairs = new Dictionary<string, string>();
            // Pairs are compared as integers, so "10" ranks above "9". A Pair that doesn't parse as
            // an integer is skipped. A null Pair passes the filter, since only string.Empty is
            // excluded, and is then skipped too.
            string WirePairLastestNum = mfgwd.Where(a => a.Pair != string.Empty).Select(a => { int n; return int.TryParse(a.Pair, out n) ? (int?)n : null; }).Max()?.ToString();
            if (WirePairLastestNum != null)
            {
                // Shield numbering starts one past the highest existing Pair. With a top Pair of
                // "7", the first shield gets "8" and the next "9".
                int i = 0;
                bool b = int.TryParse(WirePairLastestNum, out i);
                if (b) ShieldPair = i + 1;
            }

            // The loop below inserts into mfgwd, so it reads from this snapshot instead;
            // enumerating the BindingList while inserting would throw. Contains drops repeated
            // entries by Equals, so a row listed twice is checked once.
            List<CircuitDesignPackage.Report.MFGWireData> tmpMFGWireData = new List<CircuitDesignPackage.Report.MFGWireData>();

            foreach (var item in mfgwd)
            {
                CircuitDesignPackage.Report.MFGWireData orig = item;
                CircuitDesignPackage.Report.MFGWireData copy = orig.Copy();
                if (!tmpMFGWireData.Contains(orig)) tmpMFGWireData.Add(orig);
            }

            for (int i = 0; i < tmpMFGWireData.Count(); i++)
            {
                if (tmpMFGWireData[i].WireType.Equals("ShieldCore") || tmpMFGWireData[i].MAT.Contains("_BS"))
                {
                    // Only the first row of each MAT makes a shield; later rows with the same MAT
                    // are skipped here and just receive its Pair below.
                    if (SheildPairs.ContainsKey(tmpMFGWireData[i].MAT)) continue;
                    CircuitDesignPackage.Report.MFGWireData shield = new CircuitDesignPackage.Report.MFGWireData();
                    shield.HARN = tmpMFGWireData[i].HARN;
                    // The shield copies the core row's harness, material, size, color and both
                    // connectors; its WIRE is the core's WIRE with "#" appended.
                    shield.WIRE = tmpMFGWireData[i].WIRE + "#";
                    shield.MAT = tmpMFGWireData[i].MAT;
                    shield.SQUA = tmpMFGWireData[i].SQUA;
                    shield.COL = tmpMFGWireData[i].COL;
                    shield.FROM_CONNECTOR = tmpMFGWireData[i].FROM_CONNECTOR;
                    shield.TO_CONNECTOR = tmpMFGWireData[i].TO_CONNECTOR;
                    shield.WireType = "Shield";
                    shield.Pair = (ShieldPair++).ToString();
                    if (!SheildPairs.ContainsKey(shield.MAT)) SheildPairs.Add(shield.MAT, shield.Pair);
                    // The shield goes just before the matching row's current position in mfgwd.
                    mfgwd.Insert(mfgwd.IndexOf(tmpMFGWireData[i]), shield);
                }
            }

            // Every row whose MAT got a shield is given the shield's Pair, overwriting any earlier
            // value. This includes the shield itself and non-shielded rows that share the MAT.
            foreach (var item in mfgwd)
            {
                CircuitDesignPackage.Report.MFGWireData orig = item;
                if (SheildPairs.ContainsKey(orig.MAT)) orig.Pair = SheildPairs[orig.MAT];
            }

            return mfgwd;
        }
        
        /// <summary>
        /// Static, so shared by all callers for the life of the process and starting empty; maps a
        /// string key to a string-to-double map.
        /// </summary>
        public static Dictionary<string, Dictionary<string, double>> NodeLengthMap = new Dictionary<string, Dictionary<string, double>>();
        
        /// <summary>
        /// Static string-to-double map, shared process-wide and starting empty.
        /// </summary>
        public static Dictionary<string, double> WireCostMap = new Dictionary<string, double>();
        
        /// <summary>
        /// Queues removal of the option text optionF from its parent and, when optionBoxTxt is
        /// non-empty, a new text in its place. Returns null if optionF has no SchmConn or no parent
        /// figure.
        /// </summary>
        public static IEnumerable<GuiLabs.Undo.AbstractAction> UpdateOptionFigureAction(CircuitDesignPackage.Document.ICircuitDesign design, TextFigure optionF, string optionBoxTxt = "")
        {
            EntityOperationInfo eInfo = new EntityOperationInfo();
            
            string layer = MfgLayerCategory.MfgCategory.ToString();

            CircuitDesignPackage.Entity.EntityPack tmp = null;
            CircuitDesignPackage.Entity.EntityPack copyEP = null;
            
            CircuitDesignPackage.Connectivity.SchmConn curSchmT = CircuitDesignPackage.FindQueries.Schm(design, optionF.UniqueName);
            if (curSchmT == null) return null;

            ZenbeNex.IFigure parentF = CircuitFindHelper.FindParentFigure(design, optionF);
            if (parentF == null) return null;

            CircuitDesignPackage.Connectivity.SchmConn parentSchmT = CircuitDesignPackage.FindQueries.Schm(design, parentF.UniqueName);
            // Edits go to a copy, and the original and copy are later queued as an update pair so
            // the change can be undone.
            CircuitDesignPackage.Connectivity.SchmConn parentSchmCopy = new CircuitDesignPackage.Connectivity.SchmConn(parentSchmT);

            if (parentSchmCopy.ChildIds.ContainsKey(optionF.UniqueName)) parentSchmCopy.ChildIds.Remove(optionF.UniqueName);
            
            string tagToString = parentF.Tag as string;
            // A parent tagged "SegmentLength" is a length text, so the lookup climbs one more
            // level to the WhtBundle. parentSchmT still belongs to the first parent, so the
            // connectivity edits stay on that figure. Any other parent is looked up as a Whpa.
            if (!string.IsNullOrEmpty(tagToString) && tagToString.ToString().Equals("SegmentLength"))       //添加WhtBundle.OptionExpression
            {
                parentF = CircuitFindHelper.FindParentFigure(design, parentF);
                if (parentF == null) return null;

                tmp = CircuitDesignPackage.FindQueries.EntityById<CircuitDesignPackage.Entity.MFG.WhtBundle>(design, parentF.UniqueName);
                copyEP = new CircuitDesignPackage.Entity.MFG.WhtBundle(tmp as CircuitDesignPackage.Entity.MFG.WhtBundle);

                // Cleared first so that removing the option without new text leaves the entity
                // with an empty OptionExpression.
                copyEP.OptionExpression = string.Empty;
            }
            else         //添加Whpa.OptionExpression           
            {
                tmp = CircuitDesignPackage.FindQueries.EntityById<CircuitDesignPackage.Entity.MFG.Whpa>(design, parentF.UniqueName);
                copyEP = new CircuitDesignPackage.Entity.MFG.Whpa(tmp as CircuitDesignPackage.Entity.MFG.Whpa);

                copyEP.OptionExpression = string.Empty;
            }

            eInfo.DeleteFigures.Add(new Lemonade.Pair<ZenbeNex.IFigure, string>(optionF, CircuitLayerCategory.UiRelativePart.ToString()));

            eInfo.DeleteSchemCvties.Add(curSchmT);
            eInfo.UpdateModels.Add(new Lemonade.Pair<CircuitDesignPackage.Document.ICircuitEntity, CircuitDesignPackage.Document.ICircuitEntity>(tmp, copyEP));
            eInfo.UpdateSchemCvties.Add(new Lemonade.Pair<CircuitDesignPackage.Document.ICircuitEntity, CircuitDesignPackage.Document.ICircuitEntity>(parentSchmT, parentSchmCopy));

            // The pair queued in UpdateModels holds copyEP itself, so setting OptionExpression
            // here reaches that queued update.
            if (!string.IsNullOrEmpty(optionBoxTxt))
            {
                copyEP.OptionExpression = optionBoxTxt;
                
                TextFigure textF = new TextFigure(optionBoxTxt, new Lemonade.Mathmatics.PointD(), 1.0);
                // Shifts the new text so its left and bottom edges line up with the removed one's.
                // Example: old Left 10, Bottom 5 and new Left 0, Bottom 0 give a move of (10, 5).
                textF.Move(new Vector2D(optionF.FitBox.Left - textF.FitBox.Left, optionF.FitBox.Bottom - textF.FitBox.Bottom));
                textF.FillColor = System.Drawing.Color.Yellow;
                textF.Category = -1000;
                textF.Tag = "OptionExpression";
                textF.SetBoundBoxes();

                // The new SchmConn uses the text's UniqueName as Id and becomes a child of the
                // parent copy, so the parent's connectivity points at the replacement text.
                CircuitDesignPackage.Connectivity.SchmConn newSchmcvt = new CircuitDesignPackage.Connectivity.SchmConn { Id = textF.UniqueName, Type = -1000 };
                newSchmcvt.ParentId = parentSchmCopy.Id;
                parentSchmCopy.AddChildId(newSchmcvt.Id);

                eInfo.CreateSchemCvties.Add(newSchmcvt);
                eInfo.UpdateSchemCvties.Add(new Lemonade.Pair<CircuitDesignPackage.Document.ICircuitEntity, CircuitDesignPackage.Document.ICircuitEntity>(parentSchmT, parentSchmCopy));
                eInfo.UpdateModels.Add(new Lemonade.Pair<CircuitDesignPackage.Document.ICircuitEntity, CircuitDesignPackage.Document.ICircuitEntity>(tmp, copyEP));
                eInfo.CreateFigures.Add(new Lemonade.Pair<ZenbeNex.IFigure, string>(textF, layer));
            }

            // Constructing MfgCreation turns the collected EntityOperationInfo into the action
            // items returned to the caller.
            CircuitDesignPresentor.CompositeAction.MfgComponentCreation MfgCreation = new CircuitDesignPresentor.CompositeAction.MfgComponentCreation(design, eInfo);

            return MfgCreation.ExecutionItems;
        }

        /// <summary>
        /// Queues changes to a bundle's length text lenF and its tape text. lenF's parent figure
        /// must have both a SchmConn and a WhtBundle entity, otherwise null is returned. The bundle
        /// and SchmConn updates are queued even when neither text changed.
        /// </summary>
        public static IEnumerable<GuiLabs.Undo.AbstractAction> UpdateLengthAndTapeMatMetFigureAction(CircuitDesignPackage.Document.ICircuitDesign design, TextFigure lenF, string lenTxt, TextFigure tapeF, string tapeTxt)
        {
            EntityOperationInfo eInfo = new EntityOperationInfo();

            if (lenF == null) return null;

            ZenbeNex.IFigure parentF = CircuitFindHelper.FindParentFigure(design, lenF);
            if (parentF == null) return null;

            CircuitDesignPackage.Connectivity.SchmConn parentSchmT = CircuitDesignPackage.FindQueries.Schm(design, parentF.UniqueName);
            if (parentSchmT == null) return null;

            CircuitDesignPackage.Entity.MFG.WhtBundle parentBundle = CircuitDesignPackage.FindQueries.EntityById<CircuitDesignPackage.Entity.MFG.WhtBundle>(design, parentF.UniqueName);
            if (parentBundle == null) return null;

            string layer = MfgLayerCategory.MfgCategory.ToString();     

            CircuitDesignPackage.Entity.MFG.WhtBundle ewire = new CircuitDesignPackage.Entity.MFG.WhtBundle(parentBundle);
            CircuitDesignPackage.Connectivity.SchmConn schmconn = new CircuitDesignPackage.Connectivity.SchmConn(parentSchmT);

            if (lenF.Text != lenTxt)
            {
                // The copy keeps lenF's UniqueName and Tag so ChangeGeometryAction swaps it in as
                // the same figure. Its bound box is recomputed through the view because the text
                // width changes.
                IFigure newf = lenF.Copy();
                (newf as TextFigure).Text = string.IsNullOrEmpty(lenTxt) ? "0" : lenTxt;
                newf.UniqueName = lenF.UniqueName;
                newf.Category = -1000;
                newf.Tag = lenF.Tag;
                newf.SetBoundBoxes(ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(newf as ZenbeNex.Kernel.IText, design.Presentor.View.ViewHandler));

                eInfo.UpdateFigureActions.Add(new ZenbeNex.Command.ChangeGeometryAction(lenF, newf));
                ewire.Length = string.IsNullOrEmpty(lenTxt) ? 0 : Convert.ToDouble(lenTxt);
            }

            string oldtapeMatMetTxt = tapeF != null ? tapeF.Text : string.Empty;

            // Pipes are for storage only: "|" alone means no tape, and "A|B" shows as "AB" while
            // Dummy keeps "A|B". The comparison below uses the stripped text, so "A|B" against an
            // existing "AB" changes nothing, Dummy included.
            if (tapeTxt == "|") tapeTxt = "";

            string newtapeMatMetTxt = tapeTxt.Replace("|", "");

            if (oldtapeMatMetTxt != newtapeMatMetTxt)
            {               
                // Branches on whether a tape figure exists and whether the new text is empty:
                // create, leave alone, update in place, or delete.
                if (tapeF == null && !string.IsNullOrEmpty(newtapeMatMetTxt))
                {
                    // The creator places the text relative to the bundle figure's FitBox. The new
                    // figure is recorded under the key "TapeMatMet" in both ChildIds and
                    // FollowTexts, replacing any earlier entry.
                    CircuitDesignPresentor.Create.Text.MFG.MFGTextCreator txtCreator = new CircuitDesignPresentor.Create.Text.MFG.MFGTextCreator(design, parentSchmT, parentF.FitBox, "TapeMatMet", 0);

                    ZenbeNex.IFigure textF = txtCreator.Create(newtapeMatMetTxt, null);
                    eInfo.CreateFigures.Add(new Lemonade.Pair<ZenbeNex.IFigure, string>(textF, layer));

                    CircuitDesignPackage.Connectivity.SchmConn newSchmCvt = new CircuitDesignPackage.Connectivity.SchmConn { Id = textF.UniqueName, Type = -1000 };
                    newSchmCvt.ParentId = parentF.UniqueName;
                    eInfo.CreateSchemCvties.Add(newSchmCvt);

                    if (!schmconn.ChildIds.ContainsKey("TapeMatMet")) schmconn.ChildIds.Add("TapeMatMet", textF.UniqueName);
                    else schmconn.ChildIds["TapeMatMet"] = textF.UniqueName;

                    if (!schmconn.FollowTexts.ContainsKey("TapeMatMet")) schmconn.FollowTexts.Add("TapeMatMet", textF.UniqueName);
                    else schmconn.FollowTexts["TapeMatMet"] = textF.UniqueName;
                }
                else if (tapeF == null && string.IsNullOrEmpty(newtapeMatMetTxt))
                {
                    //do nothing
                }
                else if (tapeF != null && !string.IsNullOrEmpty(newtapeMatMetTxt))
                {
                    IFigure newf = tapeF.Copy();
                    (newf as TextFigure).Text = newtapeMatMetTxt;
                    newf.UniqueName = tapeF.UniqueName;
                    newf.Category = -1000;
                    newf.Tag = tapeF.Tag;
                    newf.SetBoundBoxes(ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(newf as ZenbeNex.Kernel.IText, design.Presentor.View.ViewHandler));

                    eInfo.UpdateFigureActions.Add(new ZenbeNex.Command.ChangeGeometryAction(tapeF, newf));
                    
                    
                }
                else if (tapeF != null && string.IsNullOrEmpty(newtapeMatMetTxt))
                {
                    eInfo.DeleteFigures.Add(new Lemonade.Pair<ZenbeNex.IFigure, string>(tapeF, CircuitLayerCategory.UiRelativePart.ToString()));
                    CircuitDesignPackage.Connectivity.SchmConn schm = CircuitDesignPackage.FindQueries.Schm(design, tapeF.UniqueName);
                    eInfo.DeleteSchemCvties.Add(schm);

                    // Entries are removed under the figure's UniqueName and under the key
                    // "TapeMatMet", which creation uses.
                    if (schmconn.ChildIds.ContainsKey(tapeF.UniqueName)) schmconn.ChildIds.Remove(tapeF.UniqueName);
                    if (schmconn.FollowTexts.ContainsKey(tapeF.UniqueName)) schmconn.FollowTexts.Remove(tapeF.UniqueName);
                    if (schmconn.ChildIds.ContainsKey("TapeMatMet")) schmconn.ChildIds.Remove("TapeMatMet");
                    if (schmconn.FollowTexts.ContainsKey("TapeMatMet")) schmconn.FollowTexts.Remove("TapeMatMet");
                }

                // Dummy stores the unstripped text and is set whenever the displayed text differs.
                ewire.Dummy = tapeTxt;
            }

            eInfo.UpdateModels.Add(new Lemonade.Pair<CircuitDesignPackage.Document.ICircuitEntity, CircuitDesignPackage.Document.ICircuitEntity>(parentBundle, ewire));
            eInfo.UpdateSchemCvties.Add(new Lemonade.Pair<CircuitDesignPackage.Document.ICircuitEntity, CircuitDesignPackage.Document.ICircuitEntity>(parentSchmT, schmconn));

            CircuitDesignPresentor.CompositeAction.MfgComponentCreation MfgCreation = new CircuitDesignPresentor.CompositeAction.MfgComponentCreation(design, eInfo);

            return MfgCreation.ExecutionItems;
        }

        /// <summary>
        /// Walks up the SchmConn parent chain from id. Returns false as soon as an ancestor's id is
        /// a key in selFs, and true on reaching a node with no SchmConn or no ParentId. id itself
        /// is not checked. Example: for C under B under root A, selFs holding B gives false, while
        /// selFs holding only C gives true.
        /// </summary>
        public static bool FindParentSchm(CircuitDesignPackage.Document.ICircuitDesign design, IDictionary<string, IFigure> selFs, string id)
        {
            CircuitDesignPackage.Connectivity.SchmConn schm = CircuitDesignPackage.FindQueries.Schm(design, id);

            if (schm != null && !string.IsNullOrEmpty(schm.ParentId))
            {
                if (selFs.ContainsKey(schm.ParentId)) return false;
            }
            else return true;

            return FindParentSchm(design, selFs, schm.ParentId);
        }
    }

     /// <summary>
     /// Static slots for grid, label and panel controls; each is null until assigned and is shared
     /// by every caller.
     /// </summary>
     public static class MFGGuiHelper
     {
         public static DevExpress.XtraGrid.GridControl ECD_GC_WireList { get; set; }
         public static DevExpress.XtraGrid.GridControl ECD_GC_ConnectorList { get; set; }
         public static DevExpress.XtraGrid.GridControl ECD_GC_PartNumberList { get; set; }

         public static DevExpress.XtraGrid.GridControl Tree_GC_Conn { get; set; }
         public static DevExpress.XtraGrid.GridControl Tree_GC_ConnDetail { get; set; }
         public static DevExpress.XtraGrid.GridControl Tree_GC_Wire { get; set; }
         public static DevExpress.XtraGrid.GridControl Tree_GC_WireLen { get; set; }
         public static DevExpress.XtraGrid.GridControl Tree_GC_Partnumber { get; set; }
         public static DevExpress.XtraEditors.LabelControl Tree_LC_WireCost { get; set; }
         public static System.Windows.Forms.UserControl Tree_UC_ItemPanel { get; set; }
     }

}
