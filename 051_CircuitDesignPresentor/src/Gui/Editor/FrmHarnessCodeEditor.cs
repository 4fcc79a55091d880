/*
 * Dialog that sets one harness code on the selected connector and wire figures of a circuit
 * design, as a single recorded transaction. The constructor loads the project's known codes. The
 * add button lets the user pick from them. OK, or Enter in the text box, checks the text against
 * that list. GetActions then turns each eligible figure into entity-update actions, and for wires
 * into actions that rebuild the wire's name label. The actions are recorded in one transaction on
 * the design's ActionManager, the view is redrawn and the form closes; a failed check keeps the
 * form open with the error shown on the text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
// using ZenbeNex.Base; (no file declares this namespace)
using ZenbeNex.Kernel;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;

using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using CommPackage;
using Localization;
using LocalizationPackage;
using MongoDB.Driver;
using NetDataPkg;


namespace CircuitDesignPresentor.Gui.Editor
{
    public class FrmHarnessCodeEditor : XtraForm
    {
        #region ** 字段 **

        //当前设计
        private ICircuitDesign _design;
        //图形列表
        private List<IFigure> _figs;
        //线束代码列表
        private List<string> _hncs;
        //处理重复的连接器
        private Dictionary<string, string> _dupMap;

        //线束代码：描述
        private Dictionary<string, string> _hncMap;

        private PanelControl panelControl1;
        private LabelControl Lb_Hnc;
        private TextEdit Tx_Hnc;
        private SimpleButton BtnOk;
        private SimpleButton BtnAdd;
        private IContainer components = null;
        #endregion

        #region ** 构造函数 **

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmHarnessCodeEditor(ICircuitDesign dgn, List<IFigure> fs)
        {
            InitializeComponent();

            _design = dgn;
            _figs = fs;
            _dupMap = new Dictionary<string, string>();
            // The map is built once, before the key list, because _hncs is copied from its keys;
            // the selector and the validator both use that list.
            _hncMap = GetHarnessCodeMap() ;
            _hncs = new List<string>(_hncMap.Keys);
          
        }

        #endregion

        #region ** 方法 **

        /// <summary>
        /// Escape closes the form, but the key is still passed to the base handler so normal
        /// command processing continues.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message nm,Keys keyData)  
        {  
            if (keyData == Keys.Escape)  
                Close();  
            return base.ProcessCmdKey(ref nm, keyData);  
        }

        /// <summary>
        /// 回车添加
        /// </summary>
        private void Tx_Hnc_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter goes through the same path as clicking OK, including validation and closing.
            if (e.KeyCode == Keys.Enter)
                BtnOk.PerformClick();
        }

        /// <summary>
        /// 选择
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            string hncs = Tx_Hnc.Text;
            var menuLoc = LocalizerUtil.GetMenuLocalizer();
            // The property panel's data selector lists the harness codes and returns the picked ones.
            var frm = new Gui.PropertyM.FrmPropertyDataSelector();
            // The current text is passed in with the code list and the caption; on OK the
            // selector's DataStr replaces the whole text, and any other result leaves it
            // untouched.
            frm.Do(_hncs, hncs, menuLoc.GetCaption(MenuStrings.线束代码));

            if (frm.ShowDialog() == DialogResult.OK)
            {
                Tx_Hnc.Text = frm.DataStr;
            }
        }

        /// <summary>
        /// 输入线束代码
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            string hnc = Tx_Hnc.Text;
            //验证
            bool b = CanExcute(hnc);
            // A rejected code returns here without closing, so the user can correct the text while
            // the error is shown.
            if (!b)
                return;

            //获得操作
            List<AbstractAction> actions = GetActions(hnc);
            // An empty list means no figure qualified (wrong category, no schematic or entity, or
            // an entity that is neither wire nor connector); the form still closes, with a
            // not-completed message.
            if (actions.Count > 0)
            {
                ActionManager action = _design.ActionManager;

                // All actions are recorded inside one transaction, so the entity updates, the
                // shared-model update and the label changes are grouped together.
                using (Transaction.Create(action))
                {
                    foreach (AbstractAction a in actions)
                        action.RecordAction(a);
                }

                //刷新显示
                _design.App.AppendOutputTxt(MenuStrings.操作完成);
                // Redraws everything so the rebuilt wire labels appear.
                _design.Presentor.View.RenderAll(true);
            }
            else
            {
                _design.App.AppendOutputTxt(MenuStrings.操作未完成);
            }
            // Both branches close the form, so one dialog applies at most one batch, and the
            // _dupMap filled by GetActions never carries into another run.
            Close();
        }
        #region ** 处理 **

        /// <summary>
        /// 是否可以执行
        /// </summary>
        private bool CanExcute(string hnc)
        {
            // A new error provider is bound to the text box on each check. Empty text fails before
            // the checker runs; otherwise the checker's first message, if there is one, becomes
            // the error.
            var prov = new DXErrorProvider();
            var menuLoc = LocalizerUtil.GetMenuLocalizer();

            //线束代码有效性验证
            string exp = string.Empty;

            if (string.IsNullOrEmpty(hnc))
            {
                exp = menuLoc.GetCaption(MenuStrings.输入无效);
                prov.SetError(Tx_Hnc, exp, ErrorType.Critical);
                return false;
            }
            else
            {
                exp = EvaluateHarnessCode(hnc);
                if (!string.IsNullOrEmpty(exp))
                {
                    prov.SetError(Tx_Hnc, exp, ErrorType.Critical);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 验证线束代码，返回第一条错误信息
        /// </summary>
        private string EvaluateHarnessCode(string harnessCode)
        {
            var retMessage = string.Empty;
            var messages = new List<string>();

            var hncChecker = new HarnessCodeEvalChecker(_hncs);
            // The checker's boolean result is not used: only whether it produced messages decides
            // the outcome, and only the first message is shown.
            bool result = hncChecker.Execute(harnessCode, ref messages);

            if (messages.Count != 0)
                retMessage = messages[0];
            return retMessage;
        }

        /// <summary>
        /// 线束代码列表
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetHarnessCodeMap()
        {
            // Codes are read from the active module's database, where the harness-code panel keeps the
            // project's list (the project's EntityManager collection). A missing manager
            // yields an empty map, so every entered code then fails the check.
            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
            var hmg = NetObjGetter.FindDocument<EntityManager>(
                dbName, CollectionNames.EntityManager, _design.Project.PDB.HarnessCodeMgrId, null);

            Dictionary<string, string> map = new Dictionary<string, string>();
            if (hmg != null)
            {
                foreach (var entityPair in hmg.Entities)
                {
                    HarnessCode hc = entityPair.Value as HarnessCode;
                    // Codes with the same name keep the first entry's description; later ones are
                    // skipped instead of making Add throw.
                    if (map.ContainsKey(hc.Name))
                        continue;

                    map.Add(hc.Name,hc.Description);
                }
            }
            return map;
        }

        /// <summary>
        /// 获取线束代码设置的操作
        /// </summary>
        private List<AbstractAction> GetActions(string hnc)
        {
            List<AbstractAction> actions = new List<AbstractAction>();

            List<Pair<EntityPack, EntityPack>> outsChge = new List<Pair<EntityPack, EntityPack>>();
            List<Pair<EntityPack, EntityPack>> outsNotChge = new List<Pair<EntityPack, EntityPack>>();
            
            // Each figure passes a chain of lookups: category filter, schematic, owning entity,
            // updated copy, duplicate check. Any miss skips the figure without a message.
            foreach (IFigure f in _figs)
            {
                //先检查图形类别是否可以修改属性
                if (f.Category != MfgConstant.CT_PER //连接器
                    && f.Category != MfgConstant.CT_WIRE)//线束
                    continue;

                //查找图形连接信息
                SchmConn spack = FindQueries.Schm(_design, f);
                // A wire figure is resolved to its parent schematic, so the entity edited is the
                // parent's; a wire with no parent is skipped here, although GetEnty alone would
                // fall back to the wire's own schematic.
                if (spack != null && f.Category == MfgConstant.CT_WIRE)
                    spack = string.IsNullOrEmpty(spack.ParentId) ? null : FindQueries.Schm(_design, spack.ParentId);
                if (spack == null)
                    continue;

                bool shared = false;
                               
                //原对象
                EntityPack cpack;
                cpack = GetEnty(f, out shared);
                if (cpack == null)
                    continue;

                //处理原对象的副本
                EntityPack newpack = GetNewEnty(cpack, hnc);
                if (newpack == null)
                    continue;

                //处理和修改为同一线束代码的连接器只进行一次修改
                if (_dupMap.ContainsKey(spack.Id))
                    continue;
                _dupMap.Add(spack.Id, spack.Id);

                EntityType type = EntityPack.GetRealType(cpack);
                // Shared entities are not updated one by one. Their old/new pairs are collected
                // and applied by one UpdateShareModelAction after the loop, which therefore comes
                // last in the list, after all label actions.
                if (shared)
                {
                    outsNotChge.Add(new Pair<EntityPack, EntityPack>() { FirstItem = cpack, SecondItem = newpack });
                }
                else
                {
                    //属性变更操作
                    actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, cpack, newpack));
                }
                
                outsChge.Add(new Pair<EntityPack, EntityPack>() { FirstItem = cpack, SecondItem = newpack });
                //负责编号
                if (type == EntityType.Wire)
                {
                    //修改图形文字
                    var wireActions = UpdateWireTxtActions(_design, spack, newpack);
                    if (wireActions != null)
                        actions.AddRange(wireActions);
                }
            }

            if (outsNotChge.Count !=0)
                actions.Add(new UpdateShareModelAction(_design.Project, outsNotChge));

            return actions;
        }

        /// <summary>
        /// 修改图形文本操作列表
        /// </summary>
        private List<AbstractAction> UpdateWireTxtActions(ICircuitDesign design, SchmConn schm, EntityPack nce)
        {
            List<AbstractAction> actions = new List<AbstractAction>();

            //规格（新的）
            char spliter = '/'; 
            // The label is rebuilt from the new Dummy, whose slash-separated fields start with the
            // harness code set in GetNewEnty.
            string[] stds = nce.Dummy.Split(spliter);
            int count = stds.Length;

            //类型
            string str = string.Empty;
            // The name prefix is shown unless a Name visibility flag exists and is not 1; a
            // missing flag counts as visible.
            if (nce.VisibleAttributes.ContainsKey("Name"))
            {

                if (nce.VisibleAttributes["Name"] == 1)
                    str = nce.Name + " ";
            }
            else
                str = nce.Name + " ";

            //可视条件
            List<bool> lst = BoolQueries.WirePropViews(design, nce);

            // Empty fields are dropped, field 3 is put in brackets, and a null visibility list
            // shows every field. For example, name W1 with Dummy "H2/0.5/RD/X/" gives "W1 H2 0.5
            // RD [X]".
            for (int j = 0; j < count; ++j)
            {
                if (!string.IsNullOrEmpty(stds[j]))
                {
                    string cont = (j == 3 ? "[" + stds[j] + "]" : stds[j]);
                    if (lst == null || lst[j])
                        str = str + cont + " ";
                }
            }

            str = str.TrimEnd();

            //查找编号文本图形 
            IFigure txtFigure = GetNameAnnoFigure(design, schm);
            // Only a BackFillTextFigure label can be replaced; without one the wire gets no label
            // actions at all, and GetActions skips the null.
            var txtbackFigure = txtFigure as BackFillTextFigure;
            if (txtbackFigure == null)
                return null;

            //修改文本
            BackFillTextFigure figure = GetUpdateBackFillTxtFig(txtbackFigure, str);                       

            ChangeAction(txtbackFigure, figure, actions);//txt

            //是否可视
            if (!string.IsNullOrEmpty(str))
                actions.Add(new ShowFigureAction(design, figure));
            else
                actions.Add(new HideFigureAction(design, figure));
            return actions;
        }

        /// <summary>
        /// 修改操作
        /// </summary>
        private void ChangeAction(IFigure f,IFigure chgf, List<AbstractAction> actions)
        {            
            BackFillTextFigure txt = f as BackFillTextFigure;

            ILayer parentLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.ItemSensitive.ToString());

            // Both bounds are measured with the view's handler, and the replacement is moved by
            // the difference of their centers so the new text stays centered where the old text
            // was. Old center (10,5) and new center (8,5) move it by (2,0).
            Rectangle2D origbound = FigureItemUtil.GetTextBoundBox(f as IText, _design.Presentor.View.ViewHandler);
            Rectangle2D newbound = FigureItemUtil.GetTextBoundBox(chgf as IText, _design.Presentor.View.ViewHandler);

            Vector2D dir = new Vector2D();
            dir.X = origbound.CenterX - newbound.CenterX;
            dir.Y = origbound.CenterY - newbound.CenterY;
            chgf.Move(dir);
            chgf.SetBoundBoxes();

            double angle = txt.RotationAngle;
            // Rotation is applied after centering, around the old label's anchor point, and is
            // skipped for angles within 0.0001 of zero; the figure returned by RotateAt is the one
            // kept.
            if (Math.Abs(angle) > 0.0001)
                chgf = chgf.RotateAt(angle, new PointD(txt.X, txt.Y));
            // The replacement takes the old figure's unique name, so it carries the same identity
            // as the figure it replaces.
            chgf.UniqueName = f.UniqueName;

            actions.Add(new ChangeFigureAction(f,
                chgf,  parentLayer, _design.Presentor.SelectionService, null));

        }

        /// <summary>
        /// 图形名称图形
        /// </summary>
        private IFigure GetNameAnnoFigure(ICircuitDesign currDesign,SchmConn schm)
        {                      
            // Returns null when the schematic has no Name entry, the id is empty, or no figure
            // with that id is in the item-sensitive layer.
            if (!schm.FollowTexts.ContainsKey("Name"))
                return null;

            string propId = schm.FollowTexts["Name"];

            if (string.IsNullOrEmpty(propId))
            {
                return null;
            }
            IFigure propFig = CircuitFindHelper.FindFigure(currDesign, propId,CircuitLayerCategory. ItemSensitive);
            if (propFig == null)
                return null;
            return propFig;
        }

        /// <summary>
        /// 修改后的BackFillTextFigure
        /// </summary>
        private BackFillTextFigure GetUpdateBackFillTxtFig(BackFillTextFigure bf, string text)
        {
            if (bf == null)
                return null;

            BackFillTextFigure f = null;

            // Copies size, colors, font and category onto a new figure placed at the old anchor
            // point; rotation is not copied here, because ChangeAction applies it.
            double height = bf.Height;
            Color back = bf.BackgroundColor;
            Color fore = bf.FillColor;
            string name = bf.FontFamilyName;
            FontStyle style = bf.FontStyle;
            int category = bf.Category;

            f = new BackFillTextFigure(text, new PointD(bf.X, bf.Y), height, back);
            f.FillColor = fore;
            f.SetFont(name, style);
            f.Category = category;

            return f;
        }

        /// <summary>
        /// 修改连接器文本
        /// </summary>    
        private List<AbstractAction> UpdateConnTxtActions(ICircuitDesign design)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            return actions;
        }

        /// <summary>
        /// 根据图形获得实体
        /// </summary>
        private EntityPack GetEnty(IFigure f, out bool shared)
        {
            // shared is reset first, so the returns before the connectivity lookup report false.
            shared = false;
            SchmConn schm = FindQueries.Schm(_design, f);
            if (schm == null)
                return null;
            //线束取父图
            if (f.Category == MfgConstant.CT_WIRE
                && !string.IsNullOrEmpty(schm.ParentId))
            {
                schm = FindQueries.Schm(_design, schm.ParentId);
                if (schm == null)
                    return null;
            }
           
            //查找图形连接信息
            EntityConn cconn = FindQueries.Cvty(_design, schm);
            if (cconn == null)
                return null;

            // The shared flag comes from the connectivity record, and GetActions uses it to decide
            // whether the change goes through the shared-model action.
            shared = cconn.Shared;
            //根据连接实体查找实体包
            EntityPack cpack = FindQueries.EntityByCvty<EntityPack>(_design, cconn);
            if (cpack == null)
                return null;

            return cpack;
        }

        /// <summary>
        /// 获得新的实体
        /// </summary>
        private EntityPack GetNewEnty(EntityPack ce,string hnc)
        {
            // Only wires and connectors get a copy; any other entity type gives null, and the
            // figure is skipped.
            EntityPack newpack = null;
            if (ce is WireEntity)
            {
                newpack = new WireEntity(ce as WireEntity);
                if (newpack == null)
                    return null;

                char spliter = '/';
                string[] stds = string.IsNullOrEmpty(newpack.Dummy) ? null : newpack.Dummy.Split(spliter);

                // The new Dummy always has five slash-separated fields. The harness code replaces
                // field 0, fields 1 to 4 are kept when present or left empty, and any further
                // fields are dropped. "OLD/0.5/RD" with code H2 becomes "H2/0.5/RD//", and an
                // empty Dummy becomes "H2////".
                if(!string.IsNullOrEmpty(newpack.Dummy))
                {
                    string prop = hnc;
                    if (stds.IsValidIndex(1))
                        prop = prop + spliter + stds[1];
                    else
                        prop = prop + spliter + string.Empty;

                    if(stds.IsValidIndex(2))
                        prop = prop + spliter + stds[2];
                    else
                        prop = prop + spliter + string.Empty;

                    if (stds.IsValidIndex(3))
                        prop = prop + spliter + stds[3];
                    else
                        prop = prop + spliter + string.Empty;

                    if (stds.IsValidIndex(4))
                        prop = prop + spliter + stds[4];
                    else
                        prop = prop + spliter + string.Empty;

                    newpack.Dummy = prop;
                }
                else
                {
                    newpack.Dummy = hnc + spliter + spliter + spliter + spliter;
                }              
            }
            else if (ce is ConnectorEntity)
            {
                newpack = new ConnectorEntity(ce as ConnectorEntity);
            }
            if (newpack == null)
                return null;
            // The code is set only on the copy, for both types; the original stays unchanged as
            // the before-state of the update action.
            newpack.HarnessCode = hnc;
            return newpack;
        }

        #endregion
        
        #endregion

        #region ** 设计器 **

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions, sizes and texts come from the form's resources through ApplyResources; the
        /// only behaviour wired here is the two button clicks and the text box's KeyDown handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmHarnessCodeEditor));
            panelControl1 = new PanelControl();
            BtnAdd = new SimpleButton();
            BtnOk = new SimpleButton();
            Lb_Hnc = new LabelControl();
            Tx_Hnc = new TextEdit();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((ISupportInitialize)Tx_Hnc.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelControl1
            // 
            resources.ApplyResources(panelControl1, "panelControl1");
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(BtnAdd);
            panelControl1.Controls.Add(BtnOk);
            panelControl1.Controls.Add(Lb_Hnc);
            panelControl1.Controls.Add(Tx_Hnc);
            panelControl1.Name = "panelControl1";
            // 
            // BtnAdd
            // 
            resources.ApplyResources(BtnAdd, "BtnAdd");
            BtnAdd.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            BtnAdd.ImageOptions.Image = (Image)resources.GetObject("BtnAdd.ImageOptions.Image");
            BtnAdd.ImageOptions.Location = ImageLocation.MiddleCenter;
            BtnAdd.Name = "BtnAdd";
            BtnAdd.Click += new EventHandler(BtnAdd_Click);
            // 
            // BtnOk
            // 
            resources.ApplyResources(BtnOk, "BtnOk");
            BtnOk.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            BtnOk.ImageOptions.Image = (Image)resources.GetObject("BtnOk.ImageOptions.Image");
            BtnOk.ImageOptions.Location = ImageLocation.MiddleCenter;
            BtnOk.Name = "BtnOk";
            BtnOk.Click += new EventHandler(BtnOk_Click);
            // 
            // Lb_Hnc
            // 
            resources.ApplyResources(Lb_Hnc, "Lb_Hnc");
            Lb_Hnc.Name = "Lb_Hnc";
            // 
            // Tx_Hnc
            // 
            resources.ApplyResources(Tx_Hnc, "Tx_Hnc");
            Tx_Hnc.Name = "Tx_Hnc";
            Tx_Hnc.KeyDown += new KeyEventHandler(Tx_Hnc_KeyDown);
            // 
            // FrmHarnessCodeEditor
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelControl1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FrmHarnessCodeEditor";
            ShowIcon = false;
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((ISupportInitialize)Tx_Hnc.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
