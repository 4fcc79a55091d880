/*
 * Applies a harness code that the user types or picks to the selected wire and connector figures
 * of a circuit design. The constructor loads the known harness codes from the project's entity
 * manager. That list feeds both the selector dialog and the check run when OK is pressed. For each
 * selected figure, OK resolves its schematic connection and entity, builds a copy that carries the
 * new code and, for wires, rebuilds the name annotation text. Updates to non-shared entities and
 * the annotation changes are recorded inside one transaction on the design's action manager.
 * Updates to shared entities are grouped into a single share-model action.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using DevExpress.XtraEditors.DXErrorProvider;
using GuiLabs.Undo;
using Localization;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Action;
using NetDataPkg;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.Gui;
using CommPackage;
using DevExpress.XtraEditors;
using System.Drawing;
// using Lemonade.Utility; (no file declares this namespace)

namespace CircuitDesignPresentor.Gui.Editor
{    
    /// <summary>
    /// Editor dialog over a fixed figure selection. Escape closes it, and Enter in the text box
    /// runs the same path as the OK button.
    /// </summary>
    public class FrmHarnessCodeEditor : XtraForm
    {
        #region 주요 필드
        private ICircuitDesign _design;
        /// <summary>
        /// Figures handed in by the caller. Only categories 3000 and 5003 are acted on, and every
        /// other figure is skipped.
        /// </summary>
        private List<IFigure> _figs = null;
        /// <summary>
        /// Harness code names, copied from the keys of _hncMap. The selector dialog and the
        /// validation checker both use this list.
        /// </summary>
        private List<string> _hncs = null;
        /// <summary>
        /// Ids of schematic connections already updated during this OK run, so two selected figures
        /// that resolve to the same connection produce only one update.
        /// </summary>
        private Dictionary<string, string> _dupMap = null;
        /// <summary>
        /// Maps harness code name to description. When names repeat, the first description is kept.
        /// </summary>
        private Dictionary<string, string> _hncMap = null;
        #endregion

        public FrmHarnessCodeEditor(ICircuitDesign dgn, List<IFigure> fs)
        {
            InitializeComponent();
            _design = dgn; _figs = fs;
            _dupMap = new Dictionary<string, string>();

            // _design must already be assigned, because the lookup reads the project's harness
            // code manager id from it. _hncs can only be copied after the map is built.
            _hncMap = GetHarnessCodeMap();
            _hncs = new List<string>(_hncMap.Keys);
        }

        #region ProcessCmdKey
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form, and the key is still passed on to the base handler.
            if (keyData == Keys.Escape) this.Close();
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion    

        #region Event Handler
        private void Tx_Hnc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) BtnOk.PerformClick();
        }
       
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            string harnessCode = Tx_Hnc.Text;
            MenuLocalizer lz = LocalizerUtil.GetMenuLocalizer();
            var caption = lz.GetCaption(MenuStrings.HarnessCode);
            // The selector opens with the code list and the current text. Only an OK result
            // replaces the text box content, so cancelling leaves it as it was.
            FrmHarnessCodeSelector frm = new FrmHarnessCodeSelector(_hncs, harnessCode, caption);
            var result = frm.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {                
                Tx_Hnc.Text = frm.DataStr;
            }
        }
        private void BtnOk_Click(object sender, EventArgs e)
        {

            var hnc = Tx_Hnc.Text;
            // On failure the form stays open with an error mark on the text box, and nothing is
            // recorded.
            var res = CanExcute(hnc);
            if (res == false) return;

            List<AbstractAction> actions = GetActions(hnc);
            if (actions.Count > 0)
            {
                var actMgr = _design.ActionManager;
                // The actions are recorded inside one transaction on the action manager, so the
                // whole change is grouped together.
                using (Transaction tr = Transaction.Create(actMgr))
                {
                    foreach (var a in actions) { actMgr.RecordAction(a); }
                }
                
                // The change message and the full redraw happen only when at least one action was
                // built. The form closes in both branches.
                _design.App.AppendOutputTxt(MenuStrings.ChangingHarnessCode);
                _design.Presentor.View.RenderAll(true); 
            }
            else { _design.App.AppendOutputTxt(MenuStrings.NoHarnessCodeTarget); }
            this.Close();
        }
        #endregion

        #region 기타 메소드...
        /// <summary>
        /// Rejects a null or empty code first. Otherwise it asks EvaluateHarnessCode for a message
        /// and rejects the code when one comes back. Each call creates a new DXErrorProvider to
        /// mark the text box.
        /// </summary>
        private bool CanExcute(string hnc)
        {
            var eprd = new DXErrorProvider();

            MenuLocalizer lz = LocalizerUtil.GetMenuLocalizer();
            string strErr = string.Empty;

            if (string.IsNullOrEmpty(hnc))
            {
                strErr = lz.GetCaption(MenuStrings.EmptyHarnessCode);
                eprd.SetError(this.Tx_Hnc, strErr, ErrorType.Critical);                
                return false;
            }
            else
            {
                strErr = EvaluateHarnessCode(hnc);
                if (!string.IsNullOrEmpty(strErr))
                {
                    eprd.SetError(this.Tx_Hnc, strErr, ErrorType.Critical);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Only the checker's missings list decides the outcome: its first entry becomes the error
        /// text, and an empty list yields an empty string, which means valid.
        /// </summary>
        private string EvaluateHarnessCode(string harnessCode)
        {
            string errorStr = string.Empty;
            List<string> missings = new List<string>();
            HarnessCodeEvalChecker checker = new HarnessCodeEvalChecker(_hncs);
            var result = checker.Execute(harnessCode, ref missings);
            if (missings.Count > 0) errorStr = missings[0];
            return errorStr;
        }
        /// <summary>
        /// Finds the harness code entity manager by the id stored in the project's PDB. When none
        /// is found the map is empty, which leaves _hncs empty as well.
        /// </summary>
        private Dictionary<string, string> GetHarnessCodeMap()
        {
            EntityManager em = NetObjGetter.FindOneDocument<EntityManager>(Tables.ENTITY_MANAGER,
                                        _design.Project.PDB.HarnessCodeMgrId, Apps.CDS.ToString());
            var dic = new Dictionary<string, string>();
            if (em != null)
            {
                HarnessCode hnc;
                foreach (var item in em.Entities)
                {
                    hnc = item.Value as HarnessCode;
                    if (!dic.ContainsKey(hnc.Name)) dic.Add(hnc.Name, hnc.Description);
                }
            }
            return dic;
        }
        
        /// <summary>
        /// Builds the action list in selection order. For each figure it adds an entity update (or
        /// defers it if the entity is shared) followed by wire text actions. The shared updates are
        /// appended at the end.
        /// </summary>
        private List<AbstractAction> GetActions(string hnc)
        {
            var actions = new List<AbstractAction>();
            var linkEntities = new List<Pair<EntityPack, EntityPack>>();
            var sharedEntities = new List<Pair<EntityPack, EntityPack>>();
            bool shared;
            SchmConn schm;
            EntityPack ce, nce;
            foreach (var fig in _figs)
            {
                // 선택된 거 중 배선과 커넥터만
                if (fig.Category != 3000 && fig.Category != 5003) continue;

                shared = false;
                schm = CircuitDesignPackage.FindQueries.Schm(_design, fig);
                // A 5003 figure is redirected to its parent connection. Without a ParentId it gets
                // a null connection and is skipped.
                if (fig.Category == 5003)
                    schm = schm != null && !string.IsNullOrEmpty(schm.ParentId) ? CircuitDesignPackage.FindQueries.Schm(_design, schm.ParentId) : null;
                if (schm == null) continue;

                ce = GetEnty(fig, out shared);
                if (ce == null) continue;

                nce = GetNewEnty(ce, hnc);
                if (nce == null) continue;

                // The duplicate check runs after the new entity is built, so a copy can be made
                // and then dropped. Only the first figure for a given connection id counts.
                if (_dupMap.ContainsKey(schm.Id)) continue;
                _dupMap.Add(schm.Id, schm.Id);

                var realType = EntityPack.GetRealType(ce);
                // Shared entities are not updated one by one. They are collected for a single
                // UpdateShareModelAction, and non-shared ones get an UpdateEntityAction right
                // away.
                if (shared) sharedEntities.Add(new Pair<EntityPack, EntityPack>() { FirstItem = ce, SecondItem = nce });
                else actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, ce, nce));
                linkEntities.Add(new Pair<EntityPack, EntityPack>() { FirstItem = ce, SecondItem = nce });

                // Only wires get their annotation text rebuilt. A null result, meaning there is no
                // back-filled name text, adds nothing.
                if ((int)realType == (int)EntityType.Wire) // 배선
                {
                    List<AbstractAction> txtActions = UpdateWireTxtActions(_design, schm, nce);
                    if (txtActions != null) actions.AddRange(txtActions);                    
                }
            }

            if (sharedEntities.Count > 0)
                actions.Add(new UpdateShareModelAction(_design.Project, sharedEntities));

            return actions;
        }

        /// <summary>
        /// Composes the wire label from the name and the slash-separated fields of Dummy. The name
        /// is included when the "Name" visible attribute is absent or equals 1. Empty fields are
        /// skipped, field 3 is bracketed, and visibles[i] filters each field unless visibles is
        /// null. Example: name W1 and Dummy "H1/0.5/RED/A/" give "W1 H1 0.5 RED [A]".
        /// </summary>
        private List<AbstractAction> UpdateWireTxtActions(ICircuitDesign design, SchmConn schm, EntityPack nce)
        {
            var actions = new List<AbstractAction>();

            char sep = '/';
            var tokens = nce.Dummy.Split(sep);
            int length = tokens.Length;
            string text = string.Empty;

            if (nce.VisibleAttributes.ContainsKey("Name"))
            {
                if (nce.VisibleAttributes["Name"] == 1) text = nce.Name + " ";
            }
            else { text = nce.Name + " "; }

            var visibles = BoolQueries.WirePropViews(design, nce);
            for (int i = 0; i < length; i++)
            {
                if (string.IsNullOrEmpty(tokens[i])) continue;
                var checkTxt = (i == 3) ? "[" + tokens[i] + "]" : tokens[i];
                if (visibles == null || visibles[i]) text += checkTxt + " ";
            }
            text = text.TrimEnd();
            
            var origFig = GetNameAnnoFigure(design, schm);
            var backTxtFig = origFig as BackFillTextFigure;
            if (backTxtFig == null) return null;
            var chgFig = GetUpdateBackFillTxtFig(backTxtFig, text);

            ChangeAction(backTxtFig, chgFig, actions);
            
            // An empty label hides the replacement figure instead of showing an empty box.
            if (!string.IsNullOrEmpty(text))
                actions.Add(new ShowFigureAction(design, chgFig));
            else actions.Add(new HideFigureAction(design, chgFig));
            return actions;
        }

        /// <summary>
        /// Moves the replacement so its text box centre matches the original's, for example an
        /// original centre (10,5) and a new centre (8,5) give a move of (2,0). It then rotates it
        /// about the original anchor when the angle exceeds 1e-4. The copied UniqueName keeps the
        /// figure's identity for the ChangeFigureAction on the annotation layer.
        /// </summary>
        private void ChangeAction(IFigure f, IFigure chgf, List<AbstractAction> actions)
        {
            var bf = f as BackFillTextFigure;
            var layer = AppHelper.GetLayer(_design, CircuitLayerCategory.ANNOTATION.ToString());
            var origBox = FigureItemUtil.GetTextBoundBox(f as IText, _design.Presentor.View.ViewHandler);
            var chgBox = FigureItemUtil.GetTextBoundBox(chgf as IText, _design.Presentor.View.ViewHandler);
            var vec = new Vector2D();
            vec.X = origBox.CenterX - chgBox.CenterX;
            vec.Y = origBox.CenterY - chgBox.CenterY;
            chgf.Move(vec);
            chgf.SetBoundBoxes();
            var angle = bf.RotationAngle;
            if (Math.Abs(angle) > 1.0E-4)
                chgf = chgf.RotateAt(angle, new PointD(bf.X, bf.Y));
            chgf.UniqueName = f.UniqueName;            
            ChangeFigureAction cfa = new ChangeFigureAction(f, chgf, layer, _design.Presentor.SelectionService, null);
            actions.Add(cfa);                        
        }
        /// <summary>
        /// Follows the connection's "Name" follow-text id to an annotation figure. It returns null
        /// when the key is missing, the id is empty or no figure is found.
        /// </summary>
        private IFigure GetNameAnnoFigure(ICircuitDesign currDesign, SchmConn schm)
        {
            if (!schm.FollowTexts.ContainsKey("Name")) return null;
            var nameTxtId = schm.FollowTexts["Name"];
            if (string.IsNullOrEmpty(nameTxtId)) return null;
            var f = CircuitFindHelper.FindFigure(currDesign, nameTxtId, CircuitLayerCategory.ANNOTATION);
            if (f == null) return null;
            return f;
        }

        /// <summary>
        /// Copies height, colours, font, category and anchor point, but not rotation. ChangeAction
        /// applies the rotation after recentring.
        /// </summary>
        private BackFillTextFigure GetUpdateBackFillTxtFig(BackFillTextFigure bf, string text)
        {
            if (bf == null) return null;
            BackFillTextFigure result = null;
            var height = bf.Height;
            var backColor = bf.BackgroundColor;
            var fillColor = bf.FillColor;
            var fontFamilyName = bf.FontFamilyName;
            var fontStyle = bf.FontStyle;
            var cate = bf.Category;
            result = new BackFillTextFigure(text, new PointD(bf.X, bf.Y), height, backColor);
            result.FillColor = fillColor;
            result.SetFont(fontFamilyName, fontStyle);
            result.Category = cate;
            return result;
        }
        private List<AbstractAction> UpdateConnTxtActions(ICircuitDesign design)
        {
            var actions = new List<AbstractAction>();

            return actions;
        }

        /// <summary>
        /// Resolves figure, then schematic connection (the parent one for 5003), then connectivity,
        /// then entity. Any missing link gives null. shared is set from the connectivity record
        /// only when that record is found.
        /// </summary>
        private EntityPack GetEnty(IFigure f, out bool shared)
        {
            shared = false;
            SchmConn schm = CircuitDesignPackage.FindQueries.Schm(_design, f);
            if (schm == null) return null;
            if (f.Category == 5003 && !string.IsNullOrEmpty(schm.ParentId))
            {
                schm = CircuitDesignPackage.FindQueries.Schm(_design, schm.ParentId);
                if (schm == null) return null;
            }            
            var cvty = CircuitDesignPackage.FindQueries.Cvty(_design, schm);
            if (cvty == null) return null;
            shared = cvty.Shared;
            var ce = CircuitDesignPackage.FindQueries.EntityByCvty<EntityPack>(_design, cvty);
            if (ce == null) return null;
            return ce;
        }
        /// <summary>
        /// Works on a copy made through the copy constructor. For wires, Dummy is rewritten so the
        /// new code becomes field 0, fields 1 to 4 are kept and missing ones are padded, which
        /// gives five fields. Example: "OLD/0.5" with NEW gives "NEW/0.5///". Fields past index 4
        /// are dropped.
        /// </summary>
        private EntityPack GetNewEnty(EntityPack ce, string hnc)
        {
            EntityPack newCvty = null;

            if (ce is WireEntity)
            {
                newCvty = new WireEntity(ce as WireEntity);
                if (newCvty == null) return null;

                char sep = '/';
                var tokens = string.IsNullOrEmpty(newCvty.Dummy) ? null : newCvty.Dummy.Split(sep);
                if (!string.IsNullOrEmpty(newCvty.Dummy))
                {                   
                    var tempTokens = hnc;
                    if (tokens.IsValidIndex(1)) tempTokens += sep + tokens[1]; else tempTokens += sep + string.Empty;
                    if (tokens.IsValidIndex(2)) tempTokens += sep + tokens[2]; else tempTokens += sep + string.Empty;
                    if (tokens.IsValidIndex(3)) tempTokens += sep + tokens[3]; else tempTokens += sep + string.Empty;
                    if (tokens.IsValidIndex(4)) tempTokens += sep + tokens[4]; else tempTokens += sep + string.Empty;
                    newCvty.Dummy = tempTokens;
                }
                else
                {
                    // An empty Dummy becomes the code followed by four empty fields, for example
                    // "NEW////".
                    newCvty.Dummy = hnc + sep + sep + sep + sep;
                }
            }
            else if (ce is ConnectorEntity)
                newCvty = new ConnectorEntity(ce as ConnectorEntity);
            newCvty.HarnessCode = hnc;
            return newCvty;
        }
        #endregion

        #region Components
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl Lb_Hnc;
        private DevExpress.XtraEditors.TextEdit Tx_Hnc;
        private DevExpress.XtraEditors.SimpleButton BtnOk;
        private DevExpress.XtraEditors.SimpleButton BtnAdd;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the panel, label, text box and two buttons, applies their layout and text from
        /// the form's resources, and wires the click and key handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHarnessCodeEditor));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.BtnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.BtnOk = new DevExpress.XtraEditors.SimpleButton();
            this.Lb_Hnc = new DevExpress.XtraEditors.LabelControl();
            this.Tx_Hnc = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_Hnc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.BtnAdd);
            this.panelControl1.Controls.Add(this.BtnOk);
            this.panelControl1.Controls.Add(this.Lb_Hnc);
            this.panelControl1.Controls.Add(this.Tx_Hnc);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // BtnAdd
            // 
            resources.ApplyResources(this.BtnAdd, "BtnAdd");
            this.BtnAdd.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.BtnAdd.Image = ((System.Drawing.Image)(resources.GetObject("BtnAdd.Image")));
            this.BtnAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // BtnOk
            // 
            resources.ApplyResources(this.BtnOk, "BtnOk");
            this.BtnOk.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.BtnOk.Image = ((System.Drawing.Image)(resources.GetObject("BtnOk.Image")));
            this.BtnOk.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // Lb_Hnc
            // 
            resources.ApplyResources(this.Lb_Hnc, "Lb_Hnc");
            this.Lb_Hnc.Name = "Lb_Hnc";
            // 
            // Tx_Hnc
            // 
            resources.ApplyResources(this.Tx_Hnc, "Tx_Hnc");
            this.Tx_Hnc.Name = "Tx_Hnc";
            this.Tx_Hnc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Tx_Hnc_KeyDown);
            // 
            // FrmHarnessCodeEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmHarnessCodeEditor";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_Hnc.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
  }
}
