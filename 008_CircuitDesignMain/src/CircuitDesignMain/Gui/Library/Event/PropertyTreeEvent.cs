/*
 * Builds and handles the right-click menu of a LibraryDetailTree property grid, whose rows are a
 * flat BindingList<PropertyData> linked into a tree by ID and ParentID. treeList_MouseClick stores
 * the clicked tree in the shared static _tl. It then picks a menu builder from the focused row's
 * localized "Properties" caption. The menu item handlers later read _tl again, so they act on the
 * tree that was last right-clicked. Cavity handlers add six rows for each missing cavity number,
 * or remove cavity rows and their descendants and then refresh the waterproof flag. Subpart
 * handlers remove rows directly, or open ui_PartSelect to add or delete subparts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Gui.Library.UI;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignMain.Gui.Etc;
using ProjectSystem.Define;
using DevExpress.XtraTreeList;
using CircuitDesignPackage.Data;
using CircuitDesignMain.Gui.Editor.Library.UC;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using NetDataPkg.LibBaseData;
using LocalizationPackage;
using DevExpress.Utils.Menu;

namespace CircuitDesignMain.Gui.Library.Event
{
    public static class PropertyTreeEvent
    {
        /// <summary>
        /// Shared tree for every builder and handler below. Only treeList_MouseClick assigns it, so
        /// a menu click always works on the tree from the most recent right-click. AutoCavity,
        /// AddCavities and SetWaterproof take their data as parameters instead.
        /// </summary>
        private static TreeList _tl = null;

        public static void treeList_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click opens a menu; other buttons leave _tl unchanged.
            if (e.Button != MouseButtons.Right) return;

            // A sender that is not a LibraryDetailTree makes _tl null, so the handlers below
            // return early until the next right-click on a detail tree.
            _tl = sender as LibraryDetailTree;

            if (_tl == null) return;
            if (_tl.FocusedNode == null) return;

            DXPopupMenu popMenu = null;
            var menu = Localization.LocalizerUtil.GetMenuLocalizer();
            Point pt = Control.MousePosition;
            Point ptClient = _tl.PointToClient(pt);

            // Called with the client point before the focused row is read, so the caption check
            // below uses whatever node is focused after this call.
            ProjectSystem.Util.DevxGuiUtil.ReSelectionOnCxtMenu(_tl, ptClient);


            // Row kinds are recognized by comparing this displayed caption with localized menu
            // captions, not by ID. The match therefore depends on the captions of the active
            // language.
            string singleValue = _tl.FocusedNode.GetValue("Properties").ToString();

            // The checks below are independent ifs, not else-ifs: if several matched, the last
            // assigned builder would win.
            if (singleValue == menu.GetCaption(MenuStrings.SUBPART) || singleValue == menu.GetCaption(MenuStrings.SUBPART_ASSY))
            {
                popMenu = SubPartCxtMenu();
            }

            if (singleValue == menu.GetCaption(MenuStrings.DPART_SUBPART) || singleValue == menu.GetCaption(MenuStrings.DPART_SUBPART_ASSY))
            {
                popMenu = DeleteSubPartCxtMenu();
            }

            if (singleValue == menu.GetCaption(MenuStrings.SUBPART_NO) || singleValue == menu.GetCaption(MenuStrings.SUBPART_NO_ASSY))
            {
                popMenu = SubPartNoCxtMenu();
            }

            if (singleValue == menu.GetCaption(MenuStrings.CavityData))
            {
                popMenu = CavityPropertyCxtMenu();
            }

            if (singleValue == menu.GetCaption(MenuStrings.SubDataWhole))
            {
            }

            // A null here means no caption matched, or the chosen builder failed one of its
            // guards; no menu is shown then.
            if (popMenu == null) return;
            
            MenuManagerHelper.ShowMenu(popMenu, null, null, _tl, ptClient);
        }

        #region Get Cxt Menu

        /// <summary>
        /// Each builder walks tree → Manager → Gui → Dataview → ucNew and returns null if any link
        /// is missing, because the item icons come from uc.treeImgColl. As used in this file, icon
        /// 0 is add-subpart, 1 is delete-subpart, 2 is add-cavity and 3 is delete-cavity.
        /// </summary>
        private static DXPopupMenu SubPartCxtMenu()
        {
            var dlg = _tl as LibraryDetailTree;
            if (dlg == null) return null;

            LibraryManager libraryManager = dlg.Manager;
            if (libraryManager == null) return null;
            if (libraryManager.Gui == null) return null;
            if (libraryManager.Gui.Dataview == null) return null;

            var uc = libraryManager.Gui.Dataview as ucNew;
            if (uc == null) return null;

            var menu = Localization.LocalizerUtil.GetMenuLocalizer();
            DXPopupMenu cxtMenu = new DXPopupMenu();
            
            cxtMenu.Items.Add(new DXMenuItem(menu.GetCaption(MenuStrings.ADD_SUPPART), AddSubparts_Click,
                                                    uc.treeImgColl.Images[0]));

            // The check is repeated here because the menu was opened for either SUBPART or
            // SUBPART_ASSY, and only the plain SUBPART row also gets the cavity delete item.
            string singleValue = dlg.FocusedNode.GetValue("Properties").ToString();
            if (singleValue == menu.GetCaption(MenuStrings.SUBPART))
            {
                cxtMenu.Items.Add(new DXMenuItem(menu.GetCaption(MenuStrings.CAVITY_DEL), DeleteCavity_Click,
                                                uc.treeImgColl.Images[3]));                
            }

            return cxtMenu;
        }

        /// <summary>
        /// The menu for DPART rows has one item; DelRelationPart_Click reads the caption again and
        /// sends these rows to RemoveSubpartIncludingType.
        /// </summary>
        private static DXPopupMenu DeleteSubPartCxtMenu()
        {
            var dlg = _tl as LibraryDetailTree;
            if (dlg == null) return null;

            LibraryManager libraryManager = dlg.Manager;
            if (libraryManager == null) return null;
            if (libraryManager.Gui == null) return null;
            if (libraryManager.Gui.Dataview == null) return null;

            var uc = libraryManager.Gui.Dataview as ucNew;
            if (uc == null) return null;

            var menu = Localization.LocalizerUtil.GetMenuLocalizer();
            var cxtMenu = new DXPopupMenu();

            cxtMenu.Items.Add(new DXMenuItem(menu.GetCaption(MenuStrings.DELETE_SUPPART), DelRelationPart_Click,
                                                    uc.treeImgColl.Images[1]));

            return cxtMenu;
        }

        /// <summary>
        /// Builds the same single item as DeleteSubPartCxtMenu, but for SUBPART_NO rows
        /// DelRelationPart_Click takes the RemoveSubpart branch, which removes only the focused
        /// row.
        /// </summary>
        private static DXPopupMenu SubPartNoCxtMenu()
        {
            var dlg = _tl as LibraryDetailTree;
            if (dlg == null) return null;

            LibraryManager libraryManager = dlg.Manager;
            if (libraryManager == null) return null;
            if (libraryManager.Gui == null) return null;
            if (libraryManager.Gui.Dataview == null) return null;

            var uc = libraryManager.Gui.Dataview as ucNew;
            if (uc == null) return null;

            var menu = Localization.LocalizerUtil.GetMenuLocalizer();
            var cxtMenu = new DXPopupMenu();

            cxtMenu.Items.Add(new DXMenuItem(menu.GetCaption(MenuStrings.DELETE_SUPPART), DelRelationPart_Click,
                                                    uc.treeImgColl.Images[1]));

            return cxtMenu;
        }

        /// <summary>
        /// The menu for the cavity container row offers four items: add cavities, delete cavities,
        /// add subparts and delete subparts in cavities.
        /// </summary>
        private static DXPopupMenu CavityPropertyCxtMenu()
        {
            var dlg = _tl as LibraryDetailTree;
            if (dlg == null) return null;

            LibraryManager libraryManager = dlg.Manager;
            if (libraryManager == null) return null;
            if (libraryManager.Gui == null) return null;
            if (libraryManager.Gui.Dataview == null) return null;

            var uc = libraryManager.Gui.Dataview as ucNew;
            if (uc == null) return null;

            var menu = Localization.LocalizerUtil.GetMenuLocalizer();
            var cxtMenu = new DXPopupMenu();

            cxtMenu.Items.Add(new DXMenuItem(menu.GetCaption(MenuStrings.CAVITY_ADD), AddCavities_Click,
                                                    uc.treeImgColl.Images[2]));
            
            cxtMenu.Items.Add(new DXMenuItem(menu.GetCaption(MenuStrings.CAVITY_DEL), DeleteCavities_Click,
                                                    uc.treeImgColl.Images[3]));

            cxtMenu.Items.Add(new DXMenuItem(menu.GetCaption(MenuStrings.SUBPART_ADD), AddSubparts_Click,
                                                    uc.treeImgColl.Images[0]));

            cxtMenu.Items.Add(new DXMenuItem(menu.GetCaption(MenuStrings.SUBPART_DEL),DeleteAllSubpartInCavities, 
                                                    uc.treeImgColl.Images[1]));

            return cxtMenu;
        }

        #endregion

        #region SubPartNoAuto Cavity

        /// <summary>
        /// Does the same gap-filling as AddCavities, but works on a list and LibraryInfo passed in
        /// rather than on a tree. It performs no expand or refresh afterwards.
        /// </summary>
        public static void AutoCavity(BindingList<PropertyData> datas, LibraryInfo li)
        {
            string tempID = li.LibBase.Id;
            
            if (string.IsNullOrEmpty(tempID)) return;

            List<string> exists = new List<string>();
            int cavityNum = li.EtcData.CavityNum;

            if (cavityNum == 0) // Cavity개수 필드가 비어있다면 간주하는 로직이 아니라 해당 로직을 타지 말게 해야 한다.
            {
                XtraMessageBox.Show(Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CAVITYNODE_NOT_EXIST));
                return;
            }

            Dictionary<int, string> cavityMatch = new Dictionary<int, string>();
            List<string> cavityIds = new List<string>();

            // Cavity number rows are children of the row whose ID is "CavityData@" plus the
            // template id. Only their values that parse as int enter cavityMatch (number → row
            // ID). Two rows with the same number make Dictionary.Add throw.
            string parentId = "CavityData@" + tempID;

            foreach (var d in datas)
            {
                if (d.ParentID == parentId)
                {
                    int no = 0;
                    bool t = int.TryParse(d.Value.ToString(), out no);

                    if (!t) { continue; }
                                        
                    cavityIds.Add(d.ID);                    
                    cavityMatch.Add(no, d.ID);
                }
            }

            int start = 0;
            int last = 0;
            bool firstTag = true;

            // Collects the number of every row captioned CavityNumbering, whatever its parent.
            // Convert.ToInt32 throws here on a value that is not numeric.
            foreach (var d in datas)
            {
                if (d.Properties == Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CavityNumbering))
                {
                    if (start + 1 != Convert.ToInt32(d.Value.ToString()))
                    {
                        if (firstTag)
                        {
                            firstTag = false;
                            last = Convert.ToInt32(d.Value.ToString());
                            start = Convert.ToInt32(d.Value.ToString()); //시작 번호
                        }
                    }
                    else
                    {
                        start = Convert.ToInt32(d.Value.ToString());
                    }

                    exists.Add(d.Value.ToString());
                }
            }
            // If the count of numbered rows already equals CavityNum, nothing is added.
            if (cavityNum == exists.Count()) return;

            List<string> values = new List<string>();

            // Example: CavityNum 4 with rows numbered 1, 2 and 4 gives exists.Count 3, so values
            // becomes ["3"] and only cavity 3 is created.
            for (int i = 1; i <= cavityNum; i++)
            {
                if (!exists.Contains(i.ToString())) values.Add(i.ToString());
            }

            List<CavityData> newCavityDatas = new List<CavityData>();

            foreach (var v in values)
            {
                int number = Convert.ToInt32(v);

                // A number already held by a child of the CavityData@ row is skipped, even if the
                // caption-based scan above did not count it.
                if (cavityMatch.ContainsKey(number)) continue;

                // The new CavityData's Id becomes the ID of the number row and the ParentID of its
                // five detail rows. That link is what SetCavityTreeByRemover later follows.
                CavityData cd = new CavityData();
                cd.CavityNo = number;
                cd.ParentId = tempID;

                PropertyData caynode = new PropertyData()
                {
                    ID = cd.Id,
                    Properties = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CavityNumbering),
                    Value = v.ToString(),
                    ParentID = "CavityData@" + tempID
                };

                // Detail row IDs are built from the cavity number; for example, cavity 3 gets
                // "Cavity3cavityAllowLowDiameter".
                PropertyData lowdiam = new PropertyData()
                {
                    ID = "Cavity" + cd.CavityNo + "cavityAllowLowDiameter",
                    Properties = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.AllowMinDiam),
                    Value = cd.AllowLowDiameter,
                    ParentID = cd.Id
                };

                PropertyData highdiam = new PropertyData()
                {
                    ID = "Cavity" + cd.CavityNo + "cavityAllowHighDiameter",
                    Properties = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.AllowMaxDiam),
                    Value = cd.AllowHighDiameter,
                    ParentID = cd.Id
                };

                PropertyData plateProperty = new PropertyData()
                {
                    ID = "Cavity" + cd.CavityNo + "cavityPlate",
                    Properties = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Plating),
                    Value = cd.Plate,
                    ParentID = cd.Id
                };

                PropertyData cavityProperty = new PropertyData()
                {
                    ID = "Cavity" + cd.CavityNo + "cavitySealType",
                    Properties = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Seal_Type),
                    Value = cd.SealType,
                    ParentID = cd.Id
                };

                // The connection cavity row starts with an empty value, while the other details
                // take their initial values from the new CavityData.
                PropertyData conCavity = new PropertyData()
                {
                    ID = "Cavity" + cd.CavityNo + "Connectioncavity",
                    Properties = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Connectioncavity),
                    Value = string.Empty,
                    ParentID = cd.Id
                };

                // The number row is appended first, then its five detail rows, for each created
                // cavity.
                datas.Add(caynode);
                datas.Add(lowdiam);
                datas.Add(highdiam);
                datas.Add(plateProperty);
                datas.Add(cavityProperty);
                datas.Add(conCavity);

                newCavityDatas.Add(cd);
            }
        }

        /// <summary>
        /// AddCavities dereferences Manager and Tag without checking them, so these guards must run
        /// before it.
        /// </summary>
        private static void AddCavities_Click(object sender, EventArgs e)
        {
            var dlg = _tl as LibraryDetailTree;
            if (dlg == null) return;

            if (dlg.Manager == null) return;
            if (dlg.Tag == null) return;
            
            AddCavities(dlg);            
        }

        #endregion

        #region Add Cavity From Tree

        /// <summary>
        /// Tag is read as comma-separated text: the first element is the template id, and the
        /// second (used in SetWaterproof) is the scheme.
        /// </summary>
        public static void AddCavities(LibraryDetailTree tree)
        {

            string tempID = string.Empty;
            string[] tag = tree.Tag.ToString().Split(new char[] { ',' });
            // Split always returns at least one element, so an empty Tag yields "" here and the
            // method returns on the next check.
            if (tag.ElementAtOrDefault(0) != null) tempID = tag[0];

            if (string.IsNullOrEmpty(tempID)) return;

            Gui.Editor.Library.UC.ucNew uc = tree.Manager.Gui.Dataview as Gui.Editor.Library.UC.ucNew;

            if (uc == null) return;
            
            List<string> exists = new List<string>();            
            LibraryManager libraryManager = tree.Manager;
            // Unlike AutoCavity, the target count comes from the manager's current data, not from
            // a LibraryInfo argument.
            int cavityNum = tree.Manager.Data.EtcData.CavityNum;
 
            if (cavityNum == 0) // Cavity개수 필드가 비어있다면 간주하는 로직이 아니라 해당 로직을 타지 말게 해야 한다.
            {
                XtraMessageBox.Show(Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CAVITYNODE_NOT_EXIST));
                return;
            }

            // Rows are appended to the same list that is bound to the tree, so the additions go
            // straight into the tree's data.
            var datas = tree.DataSource as BindingList<PropertyData>;

            Dictionary<int, string> cavityMatch = new Dictionary<int, string>();
            List<string> cavityIds = new List<string>();

            string parentId = "CavityData@" + tempID;

            foreach (PropertyData d in datas)
            {
                if (d.ParentID == parentId)
                {
                    int no = 0;
                    bool t = int.TryParse(d.Value.ToString(), out no);

                    if (!t) { continue; }

                    cavityIds.Add(d.ID);                    
                    cavityMatch.Add(no, d.ID);
                }
            }

            int start = 0;
            int last = 0;
            bool firstTag = true;
            foreach (PropertyData d in datas)
            {
                if (d.Properties == Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CavityNumbering))
                {
                    if (start + 1 != Convert.ToInt32(d.Value.ToString()))
                    {
                        if (firstTag)
                        {
                            firstTag = false;
                            last = Convert.ToInt32(d.Value.ToString());
                            start =Convert.ToInt32(d.Value.ToString()); //시작 번호
                        }
                    }
                    else
                    {
                        start =Convert.ToInt32(d.Value.ToString());                        
                    }

                    exists.Add(d.Value.ToString());
                }
            }        

            if (cavityNum == exists.Count()) return;

            List<string> values = new List<string>();

            for (int i = 1; i <= cavityNum; i++)
            {
                if (!exists.Contains(i.ToString())) values.Add(i.ToString());
            }

            List<CavityData> newCavityDatas = new List<CavityData>();

            foreach(var v in values)
            {
                int number = Convert.ToInt32(v);

                // This uses the same skip and row layout as AutoCavity: six rows per missing
                // number, with IDs derived from the cavity number.
                if (cavityMatch.ContainsKey(number)) continue;

                CavityData cd = new CavityData();
                cd.CavityNo = number;
                cd.ParentId = tempID;

                //Cavity No.
                PropertyData caynode = new PropertyData()
                {
                    ID = cd.Id,
                    Properties = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CavityNumbering),
                    Value =  v.ToString(),
                    ParentID = "CavityData@" + tempID
                };

                PropertyData lowdiam = new PropertyData()
                {
                    ID = "Cavity" + cd.CavityNo + "cavityAllowLowDiameter",
                    Properties = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.AllowMinDiam), 
                    Value = cd.AllowLowDiameter,
                    ParentID = cd.Id
                };

                PropertyData highdiam = new PropertyData()
                {
                    ID = "Cavity" + cd.CavityNo + "cavityAllowHighDiameter", 
                    Properties = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.AllowMaxDiam),
                    Value = cd.AllowHighDiameter, 
                    ParentID = cd.Id
                };

                PropertyData plateProperty = new PropertyData()
                {
                    ID = "Cavity" + cd.CavityNo + "cavityPlate", 
                    Properties = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Plating),
                    Value = cd.Plate, 
                    ParentID = cd.Id
                };

                PropertyData cavityProperty = new PropertyData()
                {
                    ID = "Cavity" + cd.CavityNo + "cavitySealType",
                    Properties = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Seal_Type),
                    Value = cd.SealType,
                    ParentID = cd.Id
                };

                PropertyData conCavity = new PropertyData()
                {
                    ID = "Cavity" + cd.CavityNo + "Connectioncavity", 
                    Properties = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Connectioncavity),
                    Value = string.Empty, 
                    ParentID = cd.Id
                };

                datas.Add(caynode);
                datas.Add(lowdiam);
                datas.Add(highdiam);
                datas.Add(plateProperty);
                datas.Add(cavityProperty);
                datas.Add(conCavity);

                newCavityDatas.Add(cd);
            }

            // After appending, CavityExpand is called with the template id, and the same list is
            // assigned again as DataSource and refreshed so the new rows appear.
            tree.CavityExpand(tempID);
            tree.DataSource = datas;
            tree.Refresh();
        }

        #endregion

        #region Delete Cavity

        /// <summary>
        /// Reached from the SUBPART menu. After confirmation, the text after the last '@' in the
        /// focused ID is treated as a cavity ID; for example, "A@B" gives "B", and an ID without
        /// '@' is used whole.
        /// </summary>
        private static void DeleteCavity_Click(object sender, EventArgs e)
        {
            var dlg = _tl as LibraryDetailTree;

            if (dlg == null) return;

            
            string msg = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MSG_DLG_DEL);
            if (XtraMessageBox.Show(msg, string.Empty, MessageBoxButtons.YesNo) == DialogResult.No) return;
 
            string cavityId = _tl.FocusedNode.GetValue("ID").ToString().Split(new char[] { '@' }).Last();
 
            // Removal runs before SetWaterproof, so the seal flag is recomputed without the
            // deleted cavities.
            SetCavityTreeByRemover(new List<string>() { cavityId });

            SetWaterproof(dlg);
        }

        /// <summary>
        /// Works on the focused cavity container row: its direct children are the cavity number
        /// rows to delete.
        /// </summary>
        private static void DeleteCavities_Click(object sender, EventArgs e)
        {
            var dlg = _tl as LibraryDetailTree;

            if (dlg == null) return;

 
            var menu = Localization.LocalizerUtil.GetMenuLocalizer();
 
 
            string parentId = _tl.FocusedNode.GetValue("ID").ToString();
 
            List<string> cavityIds = new List<string>();

            var datas = dlg.DataSource as BindingList<PropertyData>;
            foreach (PropertyData d in datas)
            {
                if (d.ParentID == parentId) cavityIds.Add(d.ID);
            }

            // With no children, a message is shown and the method returns before any confirmation
            // is asked.
            if (cavityIds.Count == 0)
            {
                XtraMessageBox.Show(menu.GetCaption(MenuStrings.CAVITYNODE_NOT_EXIST));
                return;
            }

            string msg = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MSG_DLG_DEL);
            if (XtraMessageBox.Show(msg, string.Empty, MessageBoxButtons.YesNo) == DialogResult.No) return;

            SetCavityTreeByRemover(cavityIds);

            SetWaterproof(dlg);
        }

        /// <summary>
        /// 밀폐여부 표시
        /// </summary>
        public static void SetWaterproof(LibraryDetailTree tree)
        {
            // Recomputes the ETCWaterProof row, for Housing templates only, from the seal types of
            // the cavities in the tree.
            string tempID = string.Empty;
            string scheme = string.Empty;

            // The scheme is the second comma-separated element of Tag; any value other than
            // exactly "Housing" leaves the flag untouched.
            string[] tag = tree.Tag.ToString().Split(new char[] { ',' });
            if (tag.ElementAtOrDefault(0) != null) tempID = tag[0];
            if (tag.ElementAtOrDefault(1) != null) scheme = tag[1];

            if (string.IsNullOrEmpty(scheme)) return;
            if (scheme != "Housing") return;

            // Refresh and PostEditor run before GetCavityData so that a value still open in an
            // editor is committed before the cavities are read.
            tree.Refresh();
            tree.PostEditor();
            // A tree without a row keyed ETCWaterProof has no flag to set.
            TreeListNode sealNode = tree.FindNodeByKeyID("ETCWaterProof");
            if (sealNode == null) return;

            // A null result, null values or no cavities all mean "not waterproof", so the flag is
            // written as the string "False".
            Dictionary<string, CavityData> cavitys = global::Gui.Library.Event.MainFormEvent.GetCavityData(tree);
            if (cavitys == null)
            {
                sealNode.SetValue("Value", "False");
                return;
            }
            if (cavitys.Values == null)
            {
                sealNode.SetValue("Value", "False");
                return;
            }

            if (cavitys.Values.Count == 0)
            {
                sealNode.SetValue("Value", "False");
                return;
            }

            // Example: three cavities, one of them with a non-empty SealType, gives cnt 1 and the
            // value "True".
            int cnt = cavitys.Values.Count(v => !string.IsNullOrEmpty(v.SealType));

            if (cnt == 0)
                sealNode.SetValue("Value", "False");
            else
                sealNode.SetValue("Value", "True");
        }

        /// <summary>
        /// Removes the given cavity rows and everything up to two levels beneath them. For saved
        /// data, it also records the cavity IDs for deletion.
        /// </summary>
        private static void SetCavityTreeByRemover(List<string> cavityIds)
        {
            var dlg = _tl as LibraryDetailTree;

            if (dlg == null) return;


            if (dlg.Manager == null) return;
            if (dlg.Tag == null) return;

            Gui.Editor.Library.UC.ucNew library = dlg.Manager.Gui.Dataview as Gui.Editor.Library.UC.ucNew;

            if (library == null) return;

            string tempID = string.Empty;
            string[] tag = dlg.Tag.ToString().Split(new char[] { ',' });
            if (tag.ElementAtOrDefault(0) != null) tempID = tag[0];

            if (string.IsNullOrEmpty(tempID)) return;


            var datas = dlg.DataSource as BindingList<PropertyData>;
 
            List<PropertyData> removers = new List<PropertyData>();
            Dictionary<string, string> matchers = new Dictionary<string, string>();

            // The first pass collects the cavity rows themselves (ID in cavityIds) and their
            // direct children (the detail rows). The children's IDs are kept in matchers.
            foreach (PropertyData d in datas)
            {
                if (cavityIds.Contains(d.ParentID))
                {
                    removers.Add(d);
                    if (!matchers.ContainsKey(d.ID)) matchers.Add(d.ID, d.ID);
                }

                if (cavityIds.Contains(d.ID))
                {
                    removers.Add(d);
                }
            }

            // The second pass collects grandchildren, meaning rows parented to a detail row. Rows
            // further down are not collected.
            foreach (PropertyData d in datas)
            {
                if (matchers.ContainsKey(d.ParentID)) removers.Add(d);
            }

            // Removal happens only after both scans, because changing a BindingList while a
            // foreach is enumerating it throws. A row collected twice is simply not found the
            // second time.
            foreach (PropertyData d in removers)
            {
                datas.Remove(d);
            }

            // Only data that already exists (IsNew false) has its cavity IDs handed to DeleteData;
            // new data has nothing saved to delete.
            if (dlg.Manager.Data.IsNew == false)
            {
                dlg.Manager.DeleteData.SetDeleteCavities(cavityIds);
            }
        }

        #endregion

        #region Remove SubPart
        /// <summary>
        /// SubPart정보 제거(SubPartNoAuto 제외) - SubPart, DPart_SubPart
        /// </summary>
        private static void DelRelationPart_Click(object sender, EventArgs e)
        {
            // The shared delete handler for DPART and SUBPART_NO rows. The Component_Delete text
            // is the message body and DELETE_SUPPART is the window caption.
            var menu = Localization.LocalizerUtil.GetMenuLocalizer();
            var dlg = _tl as LibraryDetailTree;

            if (dlg == null) return;

            string title = menu.GetCaption(MenuStrings.Component_Delete);
            string caption = menu.GetCaption(MenuStrings.DELETE_SUPPART);

            DialogResult res = XtraMessageBox.Show(title, caption, MessageBoxButtons.YesNo);

            if (DialogResult.Yes == res)
            {
                string singleValue = _tl.FocusedNode.GetValue("Properties").ToString();

                // DPART rows are removed together with their direct children; any other caption
                // removes only the focused row.
                if (singleValue == menu.GetCaption(MenuStrings.DPART_SUBPART) || singleValue == menu.GetCaption(MenuStrings.DPART_SUBPART_ASSY)) RemoveSubpartIncludingType();
                else RemoveSubpart();
            }
        }

        #endregion

        #region Add SubPart


        /// <summary>
        /// SubPart 추가
        /// </summary>
        private static void AddSubparts_Click(object sender, EventArgs e)
        {
            // Sets the ui_PartSelect flags from the focused caption. SUBPART gives assembly
            // without cavity, CavityData gives both, and SUBPART_ASSY leaves both false.
            var dlg = _tl as LibraryDetailTree;

            if (dlg == null) return;

            var menu = Localization.LocalizerUtil.GetMenuLocalizer();
            bool isAssemble = false;
            bool isCavity = false;
            Dictionary<string, string> cavityMatch = new Dictionary<string, string>();

            string singleValue = _tl.FocusedNode.GetValue("Properties").ToString();

            if (singleValue == menu.GetCaption(MenuStrings.SUBPART))
            {
                isAssemble = true;
                isCavity = false;
            }

            //Cavity노드에 SubPart추가라면..
            if (singleValue == menu.GetCaption(MenuStrings.CavityData))
            {
                isAssemble = true;
                isCavity = true;

                // For a cavity container, cavityMatch maps each child's value to its ID and is
                // handed to the dialog as CavityMap. A repeated value makes Add throw.
                var datas = dlg.DataSource as BindingList<PropertyData>;

                string parentId = dlg.FocusedNode.GetValue("ID").ToString();

                foreach (PropertyData data in datas)
                {
                    if (data.ParentID == parentId)
                    {
                        cavityMatch.Add(data.Value.ToString(), data.ID.ToString());
                    }
                }

                if (cavityMatch.Count == 0)
                {
                    //Tube 옵션인 경우 SubPart가 존재하지 않음 그대로 return하는 경우 껍데기만 생성된다
                    XtraMessageBox.Show(Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ADD_SUBPART_FIRST));
                    return;
                }
            }

            // The flags and CavityMap are set before SetFormWhenAdd and the modal ShowDialog;
            // DeletePart false selects add mode.
            ui_PartSelect form = new ui_PartSelect(dlg, isAssemble, isCavity);
            form.DeletePart = false;
            form.CavityMap = cavityMatch;
            form.SetFormWhenAdd();
            form.ShowDialog();
        }


        /// <summary>
        /// subpart를 삭제
        /// </summary>
        private static void DeleteAllSubpartInCavities(object sender, EventArgs e)
        {
            // Opens the same dialog in delete mode for the focused cavity container, with the
            // cavity value → ID map as CavityMap and both flags false.
            var dlg = _tl as LibraryDetailTree;

            if (dlg == null) return;

            var menu = Localization.LocalizerUtil.GetMenuLocalizer();

            string parentId = _tl.FocusedNode.GetValue("ID").ToString();

            //subpart를 삭제할 Cavity의 resourceMap
            Dictionary<string, string> cavityMatch = new Dictionary<string, string>();

            var datas = dlg.DataSource as BindingList<PropertyData>;
            foreach (PropertyData data in datas)
            {
                if (data.ParentID == parentId)
                {
                    cavityMatch.Add(data.Value.ToString(), data.ID.ToString());
                }
            }

            // With no cavity rows, a message is shown and the dialog is not opened.
            if (cavityMatch.Count == 0)
            {
                XtraMessageBox.Show(menu.GetCaption(MenuStrings.ADD_SUBPART_FIRST));
                return;
            }

            ui_PartSelect form = new ui_PartSelect(dlg, false, false);
            form.DeletePart = true;
            form.CavityMap = cavityMatch;
            form.SetFormWhenDelete();
            form.ShowDialog();
        }


        /// <summary>
        /// Removes each given subpart type row and its direct children. Without an argument, the
        /// focused row's ID is the only entry.
        /// </summary>
        public static void RemoveSubpartIncludingType(List<string> subPartTypeIds = null)
        {
            var dlg = _tl as LibraryDetailTree;

            if (dlg == null) return;
            if (dlg.Tag == null) return;

            Gui.Editor.Library.UC.ucNew library = dlg.Manager.Gui.Dataview as Gui.Editor.Library.UC.ucNew;

            if (library == null) return;

            var datas = _tl.DataSource as BindingList<PropertyData>;
            if (datas == null) return;
            
            string tempID = string.Empty;
            string[] tag = dlg.Tag.ToString().Split(new char[] { ',' });
            if (tag.ElementAtOrDefault(0) != null) tempID = tag[0];
            if (string.IsNullOrEmpty(tempID)) return;

            
            if (subPartTypeIds == null)
            {
                string singleValue = _tl.FocusedNode.GetValue("ID").ToString();
                subPartTypeIds = new List<string>();
                subPartTypeIds.Add(singleValue);
            }

            foreach (var subPartTypeId in subPartTypeIds)
            {
                // Single throws if no row, or more than one row, has this ID.
                PropertyData subparttype = datas.Single(c => c.ID == subPartTypeId);
                var subs = datas.Where(c => c.ParentID == subPartTypeId);

                if (subs != null)
                {
                    // ToList copies the matches before any row is removed, because the Where query
                    // reads the same list that is being changed.
                    List<PropertyData> dellist = subs.ToList();

                    int cnt = dellist.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        PropertyData sub = dellist[i];
                        if (sub == null) continue;

                        datas.Remove(sub);
                    }
                }

                if (subparttype != null) datas.Remove(subparttype);
            }
        }

        /// <summary>
        /// Removes only the focused row by its ID, not rows parented to it; Single throws if that
        /// ID is missing or repeated.
        /// </summary>
        private static void RemoveSubpart()
        {
            var dlg = _tl as LibraryDetailTree;

            if (dlg == null) return;
            if (dlg.Tag == null) return;

            Gui.Editor.Library.UC.ucNew library = dlg.Manager.Gui.Dataview as Gui.Editor.Library.UC.ucNew;

            if (library == null) return;

            var datas = _tl.DataSource as BindingList<PropertyData>;

            if (datas == null) return;
            
            string tempID = string.Empty;
            string[] tag = dlg.Tag.ToString().Split(new char[] { ',' });
            if (tag.ElementAtOrDefault(0) != null) tempID = tag[0];

            if (string.IsNullOrEmpty(tempID)) return;
                        

            string id = _tl.FocusedNode.GetValue("ID").ToString();

            PropertyData part = datas.Single(c => c.ID == id);

            if (part != null) datas.Remove(part);
        }
        #endregion
    }
}
