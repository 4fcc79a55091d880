/*
 * Resolves the selected circuit figures to their schematic, connectivity and entity records, shows
 * their properties in the info grid, and applies name and multi-core wire updates.
 * GetCircuitFiguresInfo keeps only figures of the supported categories and needs them to share one
 * category, with text figures dropped when the selection is mixed. It then hands them to
 * GetFiguresInfo, which builds a map keyed by entity id and stores it in _circuitFiguresInfo.
 * SetGridsData reads that field, so it must run after a non-empty map has been stored. It builds
 * the table through SetGridInfoColumns, fills rows per category through the AddGrid helpers, and
 * caches a copy in _cacheInfoDt. SetMultiCoreWireDummyUpDateEntityActions queues entity and rename
 * actions through PropertyUpdateFactory, and IsAllowName checks a new name and asks the user about
 * clashes.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Data;
// using CircuitDesignPresentor.HistoryCommand; (no file declares this namespace)
using DevExpress.XtraEditors;
// using CircuitDesignPackage.Document.VisiblePolicies; (no file declares this namespace)
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using LocalizationPackage;
#endregion
namespace CircuitDesignPresentor.Gui.PropertyM
{
    public partial class PnlGeneralLogic : DevExpress.XtraEditors.XtraUserControl, IPropertyPnl
    {
        #region 완.다중심선의 속성 원복로직
        /// <summary>
        /// Rewrites the entity's slash-separated Dummy text from the library row, then queues an
        /// entity update and a rename action against a design the entity is used in. Slots 0 to 4
        /// hold harness code, CSA, color, option expression and material; slot 5 is left as it was.
        /// For example, an empty Dummy with harness code "H1", CSA "0.5", color "R", an empty
        /// option and material "M" becomes "H1/0.5/R//M/".
        /// </summary>
        private void SetMultiCoreWireDummyUpDateEntityActions(EntityPack uptEnty,DataRow LibRow, Dictionary<string, EntityPack> orgEntys)
        {
            //LibraryDt, OriEntity/UpdateEntity
            //Actions
            char charSpliter = '/';
            string[] stringArr=null;
            // An empty Dummy starts from six null slots, and string.Join writes each null as empty
            // text. A non-empty Dummy keeps however many slots its split produced.
            if (string.IsNullOrEmpty(uptEnty.Dummy)) stringArr = new string[6];
            else stringArr = uptEnty.Dummy.Split(charSpliter);
            if (LibRow != null)
            {
                stringArr[0] = uptEnty.HarnessCode;
                stringArr[1] = LibRow[CommonCol.CSA].ToString();
                stringArr[2] = LibRow[CommonCol.Color].ToString();
                stringArr[3] = uptEnty.OptionExpression;
                stringArr[4] = LibRow[CommonCol.Material].ToString();
                uptEnty.Dummy = string.Join("/", stringArr);
            }
            else
            {
                // With no library row the stored text is cleared, but the update and rename
                // actions below are still queued.
                uptEnty.Dummy = "";
            }
            

            // Holds (original, updated) pairs, which EditNameAction receives at the end of this
            // method.
            List<Pair<EntityPack, EntityPack>> prtEntyPairList = new List<Pair<EntityPack, EntityPack>>();

            //현재 자신이 속해있는 임의의 도면정보를 가져오기
            Dictionary<string, ICircuitDesign> designs = new Dictionary<string, ICircuitDesign>();
            // Looks up the shared connection under the entity's own id, so the entity's designs
            // can be found by path.
            EntityManager shareEntyMgr = _design.Project.ShareConnMgrFromMemory;
            ShareConn shareConn = shareEntyMgr.Find<ShareConn>(uptEnty.Id);
            if(shareConn!=null)//가끔 상위에서 온 정보는 비공유영역에서 찾으므로 공유정보가 없다.
            {
                // Collects every loaded design that uses this shared connection. Paths whose
                // design is not live are skipped.
                foreach (string path in shareConn.UsedSchemCountPerDesignMap.Keys)
                {
                    ICircuitDesign live = _design.Project.FindLiveDesign(path);
                    if (live == null)
                    {
                        continue;
                    }
                    // Guards the Add below, which would throw if the same path came up a second
                    // time.
                    if(designs.ContainsKey(path))
                    {
                        continue;
                    }
                    designs.Add(path, live);
                }
            }


            //Actions
            if (orgEntys.ContainsKey(uptEnty.Id))
            {
                //업뎃하기
                prtEntyPairList.Add(new Pair<EntityPack, EntityPack>(orgEntys[uptEnty.Id], uptEnty));
                // The first collected design is the target. When no shared design was found, the
                // panel's own _design is used instead, and the rename action below makes the same
                // choice.
                if(designs.Count()!=0)PropertyUpdateFactory.UptEnty(designs.First().Value, orgEntys[uptEnty.Id], uptEnty);
                else PropertyUpdateFactory.UptEnty(_design, orgEntys[uptEnty.Id], uptEnty);
            }
            else
            {
                //클리어하기
                prtEntyPairList.Add(new Pair<EntityPack, EntityPack>(uptEnty, uptEnty));
                // With no original snapshot for this id, the entity is passed as both the old and
                // the new value.
                if (designs.Count() != 0) PropertyUpdateFactory.UptEnty(designs.First().Value, uptEnty, uptEnty);
                else PropertyUpdateFactory.UptEnty(_design, uptEnty, uptEnty);
            }
            //Schm Name Set
            if (designs.Count()!=0)
            {
                // Uses the same design as the update above, so the rename applies to the design
                // the entity change went to.
                EditNameAction edtNmAct = new EditNameAction(designs.First().Value, prtEntyPairList, null);
                PropertyUpdateFactory.AddEtcAction(edtNmAct);
            }
            else
            {
                EditNameAction edtNmAct = new EditNameAction(_design, prtEntyPairList, null);
                PropertyUpdateFactory.AddEtcAction(edtNmAct);
            }
        }
        /// <summary>
        /// Fills wireVisibleMap with Name, CSA, Color and Material flags; a stored value of 1 means
        /// visible. The caller must pass an empty map, because Add throws on a key that is already
        /// there. A missing Name key counts as visible but is not written to the wire.
        /// </summary>
        private void SetMultiCoreWireVisible(WireEntity childWire, Dictionary<string, bool> wireVisibleMap)
        {
            //WireName
            if (!childWire.VisibleAttributes.ContainsKey("Name") || childWire.VisibleAttributes["Name"] == 1) wireVisibleMap.Add("Name", true);
            else wireVisibleMap.Add("Name", false);
            //Csa
            if (childWire.VisibleAttributes.ContainsKey("CSA"))
            {
                if (childWire.VisibleAttributes["CSA"] == 1) wireVisibleMap.Add("CSA", true);
                else wireVisibleMap.Add("CSA", false);
            }
            else
            {
                // A missing CSA key is written back to the wire as visible, so this call changes
                // childWire's attributes as well as filling the map. Color and Material below
                // follow the same rule.
                childWire.VisibleAttributes.Add("CSA", 1);
                wireVisibleMap.Add("CSA", true);
            }
            //Color
            if (childWire.VisibleAttributes.ContainsKey("Color"))
            {
                if (childWire.VisibleAttributes["Color"] == 1) wireVisibleMap.Add("Color", true);
                else wireVisibleMap.Add("Color", false);
            }
            else
            {
                childWire.VisibleAttributes.Add("Color", 1);
                wireVisibleMap.Add("Color", true);
            }

            //Material
            if (childWire.VisibleAttributes.ContainsKey("Material"))
            {
                if (childWire.VisibleAttributes["Material"] == 1) wireVisibleMap.Add("Material", true);
                else wireVisibleMap.Add("Material", false);
            }
            else
            {
                childWire.VisibleAttributes.Add("Material", 1);
                wireVisibleMap.Add("Material", true);
            }
        }
        #endregion

        /// <summary>
        /// Returns whether newName may be used for the entity, and reports the kind of clash
        /// through dupType. An empty name returns false at once with dupType None.
        /// </summary>
        private bool IsAllowName(EntityPack uptEnty, string newName, out DupType dupType)
        {
            dupType = DupType.None;
            if (string.IsNullOrEmpty(newName) == true)
                return false;

            
            // The localizer supplies every message and caption shown in the dialogs below.
            Localization.MenuLocalizer lcz = _design.App.Localizer;
            EntityType enType = EntityPack.GetRealType(uptEnty);
            EntityType dupEnType = unchecked((EntityType)(-1));

            // Reports whether the name clashes, and fills dupEnType with the type of the clashing
            // entity.
            dupType = BoolQueries.ExistSameName(_design, uptEnty.Id, enType, newName, out dupEnType);
            if (dupType == DupType.None)
            {
                // When there is no clash, a true result from AllowNameRules marks the name as
                // breaking a rule.
                if (BoolQueries.AllowNameRules(_design, enType, newName))
                    dupType = DupType.ErrorRule;
            }

            // For a rule error, msgTran is only tested for emptiness. When dupEnType is one of the
            // listed types, the error message is followed by the enum name, for example
            // "(SPLICE)".
            if (dupType == DupType.ErrorRule)
            {
                string msgTran = "";
                if (dupEnType == EntityType.SPLICE)
                {
                    msgTran = "CenterStripSplice";
                }
                else if (dupEnType == EntityType.SPLIT_SPLICE)
                {
                    msgTran = "SplitSplice";
                }
                else if (dupEnType == EntityType.CONNECTOR || dupEnType == EntityType.TERMINAL)
                {
                    msgTran = "Connector";
                }
                else if (dupEnType == EntityType.WIRE)
                {
                    msgTran = "Wire";
                }
                else if (dupEnType == EntityType.NET)
                {
                    msgTran = "NET";
                }

                //전선의 경우 고속통신 경우 가능하다 그때 해당 명칭을 허용할것인가? 사용자가 판단할것.
                //메세지만 출력해주다.
                if (enType == EntityType.WIRE && dupEnType == EntityType.WIRE)
                {
                    // Only a wire named after another wire is offered a choice. Answering Yes goes
                    // past the Global/Local check, which does not match ErrorRule, and the method
                    // returns true.
                    if (XtraMessageBox.Show(lcz.GetCaption(MenuStrings.RuleMessage),
                            lcz.GetCaption(MenuStrings.TerminateName),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return false;
                    }
                }
                else
                {
                    // Every other rule error shows a message and refuses the name, with the
                    // clashing type added to the message when it is a listed type.
                    if (msgTran != "")
                    {
                        XtraMessageBox.Show(lcz.GetCaption(MenuStrings.IdRuleNotValid) + "(" + dupEnType + ")");
                        return false;
                    }
                    XtraMessageBox.Show(lcz.GetCaption(MenuStrings.IdRuleNotValid));
                    return false;
                }                
            }
            // A global or local duplicate can still be accepted when the user answers Yes.
            if (dupType == DupType.Global || dupType == DupType.Local)
            {
                if (XtraMessageBox.Show(lcz.GetCaption(MenuStrings.RuleMessage),
                        lcz.GetCaption(MenuStrings.TerminateName),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
            }
            
            // Reached when there was no clash, or when the user accepted the duplicate.
            return true;
        }
        /// <summary>
        /// UI 정보만으로 구성된 변수들의 내용 세팅
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, PropertyCircuitFigure> GetCircuitFiguresInfo()
        {
            //하나의 도형에 매칭된 하나의 스키와  하나의 엔터티 데이터를 정리해준다.
            //경우에 따라 도형-엔터티 1:N 관계가 되는 형태에서 마지막 것만.
            //엔터티가 하나인 것은 검색을 하지 않아도 되지만 그렇지 않은 경우 
            //검색하고자 했던 타입의 엔터티 중에 가장 위의 엔터티를 리턴한다.
            Dictionary<string, PropertyCircuitFigure> cirFigMap = new Dictionary<string, PropertyCircuitFigure>();
            // Holds the figures whose category this panel can show; figures of any other category
            // in _figures are ignored.
            List<IFigure> cFigs = new List<IFigure>();

            //센터스트립의 스플라이스같은 구성은 예외이다.도형이 섞여서 존재하지만 여러번 검색을 해야하는 문제점이 있다.
            //센터스트립도 스플라이스로 이뤄져있고 스플라이스도 스플라이스로 이뤄져 있다.
            foreach (IFigure fig in _figures.Values)
            {
                if (fig.Category == (int)(EntityType.CONNECTOR_GROUP) || 
                    fig.Category == (int)EntityType.DEVICE_GROUP ||
                    fig.Category == (int)EntityType.DEVICE ||
                    fig.Category == (int)EntityType.WIRE ||
                    fig.Category == (int)EntityType.NET || 
                    fig.Category == (int)EntityType.TEXT || 
                    fig.Category == (int)EntityType.CENTER_STRIP ||
                    fig.Category == (int)EntityType.SPLICE_GROUP)
                {
                    cFigs.Add(fig);
                }
            }
            // Returns without calling GetFiguresInfo, so _circuitFiguresInfo keeps whatever it
            // held before.
            if (cFigs.Count == 0)
            {
                return cirFigMap;
            }

            // A mixed selection gets one more try with text figures removed. For example, wire
            // plus text figures leave only the wires, but wire plus net figures still give an
            // empty map.
            bool isSame = cFigs.All(f => f.Category == cFigs.First().Category);
            if (!isSame) //단말이나 전선, NAME 경우처럼 여러가지 선택을 하더라도 가능한 것이 있다.
            {
                //센터스트립에서 여러개 선택의 경우 내부의 스플라이스도 키가 된다.
                List<IFigure> figs = new List<IFigure>();
                foreach (IFigure figure in cFigs)
                {
                    if (figure.Category != (int)(EntityType.TEXT)) figs.Add(figure);
                }
                // figs cannot be empty here: a mixed selection has at least one category other
                // than TEXT.
                isSame = figs.All(f => f.Category == figs.First().Category);
                if (!isSame)//  연결관계 정보 없이 출력되었다.
                {
                    return cirFigMap;
                }
                else cFigs = figs;
            }
            return GetFiguresInfo(cFigs);
        }
        /// <summary>
        /// 선택한 경우의 도형들이  동일종류이고 갯수가 1개 이상임을 보장
        /// 모든 도형은 전/연결정보가 있다.
        /// </summary>
        /// <param name="figures"></param>
        /// <returns></returns>
        private Dictionary<string, PropertyCircuitFigure> GetFiguresInfo(List<IFigure> figures)
        {
            // Needs a non-empty list whose figures share one category, because First() decides the
            // branch. In each branch a figure is resolved to its schematic link, then its
            // connectivity, then its entity, and it is skipped when any step returns null.
            Dictionary<string, PropertyCircuitFigure> cirFigMap = new Dictionary<string, PropertyCircuitFigure>();
            if (figures.First().Category == (int)(EntityType.CONNECTOR_GROUP))//연결자 일 때
            {
                foreach (IFigure fig in figures)
                {
                    SchmConn schm = FindQueries.Schm(_design, fig); //연결자의 스키 연결관계는 하나다.
                    if (schm == null) { continue; }
                    EntityConn cvty = FindQueries.Cvty(_design, schm);//연결자의 전날 1개당 스키 연결관계도 하나다.
                    if (cvty == null) { continue; }
                    EntityPack enty = FindQueries.EntityBySchmId<EntityPack>(_design, schm.Id, (EntityType)schm.Type);
                    if (enty == null) { continue; }
                    // Several connector figures can resolve to one entity. Their schematic links
                    // are merged into that entity's Schms, and repeated ids are ignored.
                    if (!cirFigMap.ContainsKey(enty.Id))
                        cirFigMap.Add(enty.Id, new PropertyCircuitFigure(fig, schm, cvty, enty));
                    else
                    {
                        if (!cirFigMap[enty.Id].Schms.ContainsKey(schm.Id))
                            cirFigMap[enty.Id].Schms.Add(schm.Id, schm);
                    }
                }
            }
            else if (figures.First().Category == (int)EntityType.WIRE || 
                    figures.First().Category == (int)EntityType.NET)//전선 혹은 Name일 때
            {
                foreach (IFigure fig in figures)
                {
                    SchmConn schm = FindQueries.Schm(_design, fig); //Name의 스키 연결관계는 하나다.
                    if (schm == null) { continue; }
                    // Wire and net figures are looked up through their parent schematic link. The
                    // parent supplies the connectivity, and the parent id together with the
                    // child's type finds the entity.
                    SchmConn parentSchm = FindQueries.Schm(_design, schm.ParentId);
                    if (parentSchm == null) { continue; }
                    EntityConn cvty = FindQueries.Cvty(_design, parentSchm);//Name의 전날 1개당 스키 연결관계도 하나다.
                    if (cvty == null) { continue; }
                    EntityPack enty = FindQueries.EntityBySchmId<EntityPack>(_design, schm.ParentId, (EntityType)schm.Type);
                    if (enty == null)
                    {
                        // When the schematic lookup finds no entity, the document's entity manager
                        // is searched by the connectivity's entity id, and then the project's
                        // shared entity manager.
                        IEnumerable<ICircuitEntity> entities = _design.CDocument.EntityMgr.Entities.Values.Where(d => d.Id == cvty.EntityId);
                        if (entities.LastOrDefault() != null) enty = entities.First() as EntityPack;
                        if (enty == null)
                        {
                            entities = _design.Project.ShareEntityMgrFromMemory.Entities.Values.Where(d => d.Id == cvty.EntityId);
                            if (entities.LastOrDefault() != null) enty = entities.First() as EntityPack;
                        }
                        if (enty == null) { continue; }
                    }
                    //하나의 전선 혹은 네트엔터티는 하나다 어떤 스키에서도
                    if (cirFigMap.ContainsKey(enty.Id)) { continue; }
                    // Only the first figure that reaches a given entity is kept; later ones are
                    // skipped above.
                    cirFigMap.Add(enty.Id, new PropertyCircuitFigure(fig, parentSchm, cvty, enty));
                }
            }
            else if (figures.First().Category == (int)EntityType.CENTER_STRIP)//스플라이스 일때
            {
                foreach (IFigure fig in figures)
                {
                    SchmConn schm = FindQueries.Schm(_design, fig); //스플라이스의 스키 연결관계는 하나다.
                    if (schm == null) { continue; }
                    //센터스트림의 스플라이스의 연결도형은 여러개일 수 있다.
                    string idM = schm.MatchIds.First().Key;
                    SchmConn matchSc = FindQueries.Schm(_design, idM);
                    if (matchSc == null) { continue; }

                    EntityConn cvty = FindQueries.Cvty(_design, matchSc);//스플라이스의 전날 1개당 스키 연결관계도 하나다.
                    if (cvty == null) { continue; }
                    EntityPack enty = FindQueries.EntityBySchmId<EntityPack>(_design, matchSc.Id, (EntityType)matchSc.Type);
                    if (enty == null) { continue; }

                    // Splice figures that resolve to one entity add their own links to that
                    // entity's Schms.
                    if (!cirFigMap.ContainsKey(enty.Id))
                        cirFigMap.Add(enty.Id, new PropertyCircuitFigure(fig, schm, cvty, enty));
                    else
                        cirFigMap[enty.Id].Schms.Add(schm.Id, schm);
                }
            }
            else if (figures.First().Category == (int)EntityType.TEXT)
            {
                foreach (IFigure fig in figures)
                {
                    SchmConn schm = FindQueries.Schm(_design, fig); //글자의 스키 연결관계는 하나다.
                    if (schm == null) { continue; }
                    
                    EntityConn cvty = FindQueries.Cvty(_design, schm);//글자의 전날 1개당 스키 연결관계도 하나다.
                    if (cvty == null) { continue; }
                    EntityPack enty = FindQueries.EntityBySchmId<EntityPack>(_design, schm.Id, (EntityType)schm.Type);
                    if (enty == null) { continue; }

                    // Text figures keep only the first figure for each entity.
                    if (cirFigMap.ContainsKey(enty.Id)) { continue; }

                    cirFigMap.Add(enty.Id, new PropertyCircuitFigure(fig, schm, cvty, enty));
                }
            }
            else if (figures.First().Category == (int)EntityType.DEVICE)//장치일 때
            {
                foreach (IFigure fig in figures)
                {
                    SchmConn schm = FindQueries.Schm(_design, fig); //연결자의 스키 연결관계는 하나다.
                    if (schm == null) { continue; }
                    EntityConn cvty = FindQueries.Cvty(_design, schm);//연결자의 전날 1개당 스키 연결관계도 하나다.
                    if (cvty == null) { continue; }
                    EntityPack enty = FindQueries.EntityBySchmId<EntityPack>(_design, schm.Id, (EntityType)schm.Type);
                    if (enty == null) { continue; }

                    // Device figures keep only the first figure for each entity.
                    if (cirFigMap.ContainsKey(enty.Id)) { continue; }

                    cirFigMap.Add(enty.Id, new PropertyCircuitFigure(fig, schm, cvty, enty));
                }
            }
            else// splice split 선택시에 여러가지 타입이 존재한다.
            {
                // Covers the remaining accepted categories, device groups and splice groups, and
                // keeps the first figure for each entity.
                foreach (IFigure fig in figures)
                {
                    SchmConn schm = FindQueries.Schm(_design, fig); //기타의 스키 연결관계는 하나다.
                    if (schm == null) { continue; }

                    EntityConn cvty = FindQueries.Cvty(_design, schm);//기타의 전날 1개당 스키 연결관계도 하나다.
                    if (cvty == null) { continue; }
                    EntityPack enty = FindQueries.EntityBySchmId<EntityPack>(_design, schm.Id, (EntityType)schm.Type);
                    if (enty == null) { continue; }

                    if (cirFigMap.ContainsKey(enty.Id)) { continue; }

                    cirFigMap.Add(enty.Id, new PropertyCircuitFigure(fig, schm, cvty, enty));
                }
            }
            // Stored for SetGridsData, which reads this field rather than a return value.
            _circuitFiguresInfo = cirFigMap;
            return cirFigMap;
        }

        #region 그리드 데이터 설정

        /// <summary>
        /// 테이블 하단 구성하기
        /// </summary>
        /// <returns></returns>
        private DataTable SetGridInfoColumns()
        {
            // Builds a table with a hidden Key, a read-only Name caption, an editable Value and a
            // Visible check column.
            DataTable gridDt = new DataTable();
            gridDt.Columns.Add("Key", typeof(string));
            gridDt.Columns.Add("Name", typeof(string));
            gridDt.Columns.Add("Value", typeof(string));
            gridDt.Columns.Add("Visible", typeof(bool));

            // Bound before the setup below, because the lookups by column name find the columns
            // the grid creates for this table.
            gc_info.DataSource = gridDt;
            // Sorting is turned off on every column, so rows stay in the order they were added.
            gv_info.Columns["Key"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gv_info.Columns["Name"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gv_info.Columns["Value"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gv_info.Columns["Visible"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;

            // Key is hidden: it is carried with the row but is not shown to the user.
            gv_info.Columns["Key"].Visible = false;

            gv_info.Columns["Name"].Caption = _lcz.GetCaption(MenuStrings.Information);
            gv_info.Columns["Name"].AppearanceHeader.Options.UseTextOptions = true;
            gv_info.Columns["Name"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gv_info.Columns["Name"].Width = 100;
            gv_info.Columns["Name"].OptionsColumn.AllowEdit = false;
            gv_info.Columns["Name"].OptionsColumn.ReadOnly = true;
            gv_info.Columns["Name"].AppearanceCell.Options.UseTextOptions = true;
            gv_info.Columns["Name"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

            gv_info.Columns["Value"].Caption = _lcz.GetCaption(MenuStrings.PropertyEditor);
            gv_info.Columns["Value"].AppearanceHeader.Options.UseTextOptions = true;
            gv_info.Columns["Value"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gv_info.Columns["Value"].Width = 200;
            gv_info.Columns["Value"].OptionsColumn.ReadOnly = false;
            gv_info.Columns["Value"].AppearanceCell.Options.UseTextOptions = true;
            gv_info.Columns["Value"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

            gv_info.Columns["Visible"].Caption = _lcz.GetCaption(MenuStrings.Visible);
            gv_info.Columns["Visible"].AppearanceHeader.Options.UseTextOptions = true;
            gv_info.Columns["Visible"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gv_info.Columns["Visible"].Width = 50;
            gv_info.Columns["Visible"].OptionsColumn.ReadOnly = false;
            gv_info.Columns["Visible"].AppearanceCell.Options.UseTextOptions = true;
            gv_info.Columns["Visible"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            return gridDt;
        }

        /// <summary>
        /// 테이블 내용 서팅하기
        /// </summary>
        private void SetGridsData()
        {
            // The table is rebuilt and rebound on every call, which discards earlier rows.
            DataTable gridDt = SetGridInfoColumns();

            //Show Datarow here
            List<IFigure> figlist = new List<IFigure>();
            List<SchmConn> schmlist = new List<SchmConn>();
            List<EntityPack> enlist = new List<EntityPack>();
            // Flattens the map into parallel lists; one figure can add several schematic links to
            // schmlist.
            foreach (PropertyCircuitFigure f in _circuitFiguresInfo.Values)
            {
                figlist.Add(f.Figure);
                schmlist.AddRange(f.Schms.Values);
                enlist.Add(f.Enty);
            }
            // Needs _circuitFiguresInfo to hold at least one entry, because indexing an empty list
            // throws. The branch follows the category of the first map entry, which matches the
            // others because GetFiguresInfo received one category.
            IFigure first = figlist[0];
            Dictionary<string, PropertyGridItem> gridItemMap = new Dictionary<string, PropertyGridItem>();
            // Connector groups show name, library, harness code and library data.
            if (first.Category == (int)(EntityType.CONNECTOR_GROUP))
            {
                AddGridName(gridItemMap, schmlist, enlist);
                AddGridLibrary(gridItemMap, schmlist, enlist);
                AddGridHarnessCode(gridItemMap, schmlist, enlist);
                AddGridLibraryData(gridItemMap, schmlist, enlist, EntityType.CONNECTOR_GROUP);
            }
            else if (first.Category == (int)EntityType.WIRE)
            {
                // Wires also show option code and wire-specific data before the library data.
                AddGridName(gridItemMap, schmlist, enlist);
                AddGridLibrary(gridItemMap, schmlist, enlist);
                AddGridHarnessCode(gridItemMap, schmlist, enlist);
                AddGridOptionCode(gridItemMap, schmlist, enlist);
                AddGridWireData(gridItemMap, schmlist, enlist);
                AddGridLibraryData(gridItemMap, schmlist, enlist, EntityType.WIRE);
            }
            else if (first.Category == (int)EntityType.NET)//NET 명칭엔터티.
            {
                AddGridName(gridItemMap, schmlist, enlist);
            }
            else if (first.Category == (int)EntityType.CENTER_STRIP)
            {
                AddGridName(gridItemMap, schmlist, enlist);
                AddGridLibrary(gridItemMap, schmlist, enlist);
                AddGridLibraryData(gridItemMap, schmlist, enlist, EntityType.CENTER_STRIP);
            }
            else if (first.Category == (int)EntityType.TEXT)
            {
                AddGridName(gridItemMap, schmlist, enlist);
                AddGridPinData(gridItemMap, schmlist, enlist);
            }
            else if (first.Category == (int)EntityType.DEVICE)
            {
                AddGridName(gridItemMap, schmlist, enlist);
                AddGridDevLibrary(gridItemMap, schmlist, enlist);
                AddGridLibraryData(gridItemMap, schmlist, enlist, EntityType.DEVICE);
            }
            else
            {
                // Device groups and splice groups, the remaining accepted categories, show only
                // the name.
                AddGridName(gridItemMap, schmlist, enlist);
            }
            // The copy is a snapshot kept separate from the table the grid is bound to.
            AddGridRow(gridDt, gridItemMap);
            _cacheInfoDt = gridDt.Copy();
        }

        /// <summary>
        /// Adds the Name row. Its value is the entity's name only when exactly one entity is
        /// selected; otherwise it is the localized multi-select text. entities must be non-empty,
        /// and map must not already hold "Name".
        /// </summary>
        private void AddGridName(Dictionary<string, PropertyGridItem> map, List<SchmConn> schms, List<EntityPack> entities)
        {
            #region Default Var
            string column = _lcz.GetCaption(MenuStrings.Name);
            string value = _lcz.GetCaption(MenuStrings.MultiSelectName);
            //하나일 때만 대입
            if (entities.Count == 1)
                value = entities.First().Name;

            // Starts hidden and turns visible as soon as any entity or schematic link shows its
            // name.
            bool visible = false;
            //전선만 스키기준이 아닌 엔터티 기준으로 본다
            //그리고 다가지 명칭은 복합데이터다.
            if (entities.First().Type == (int)EntityType.WIRE)
            {
                // For wires, visibility comes from the entity flags: a flag of 1 or a missing key
                // counts as shown. For example, two wires with flags 0 and 1 make the row visible.
                foreach (EntityPack entPack in entities)
                {
                    if (entPack.VisibleAttributes.ContainsKey("Name"))
                    {
                        if (entPack.VisibleAttributes["Name"] == 1) visible = true;
                    }
                    else
                    {
                        visible = true;
                    }
                }
            }
            else
            {
                // Other types ask each schematic link whether its following Name text is shown,
                // and the row is visible if any link says yes.
                foreach (SchmConn schm in schms)
                {
                    bool name = GetFollowTextVisible(schm, "Name");
                    if (name)//하나라도 명칭을 쓰게 되면 쓰는 걸로
                    {
                        visible = true;
                    }
                }
            }
            #endregion
            // The row key "Name" is also the key in the map, so AddGridRow later finds the entry
            // under that name.
            PropertyGridItem item = new PropertyGridItem("Name", column, value, visible);
            map.Add("Name", item);
        }
        #endregion
    }
}
