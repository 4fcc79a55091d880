// Written from its callers because no file of the tree holds it: CADVizorLibraryApp
// creates it with the main window's controls (LibraryGuis) and binds its ribbon and menu buttons to
// the Execute commands; Wire_detail and CodeManagerForm read Guis and Localizer from it. Nothing in
// the tree starts CADVizorLibraryApp. The XML uploader reads the elements XmlHelper builds parts from;
// their element names (connectorpart, wirepart, librarywire, librarymaterial, librarywirespec) are
// named after those classes for this build.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using AccessConfigService;
using CADVizorLibrary.Gui.Form;
using CADVizorLibrary.Gui.Panel;
using CADVizorLibrary.Helper;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using Localization;
using LocalizationPackage;
using NetDataAccess;
using NetDataPkg;

namespace CADVizorLibrary.Manager
{
    /// <summary>The library tool's commands: opening the connector and wire tabs and the code manager,
    /// editing the wire list, arranging the tabs, the favourites list and the XML upload.</summary>
    public class LibraryApp
    {
        private const string ConnectorTab = "Connector";
        private const string WireTab = "Wire";

        public LibraryApp(LibraryGuis guis)
        {
            Guis = guis;
            Localizer = LocalizerUtil.GetMenuLocalizer();
            // The panels add and remove favourites through this list.
            Guis.FavoriteGridControl.DataSource = new BindingList<LibFavoriteGrid>();
        }

        public LibraryGuis Guis { get; private set; }

        public MenuLocalizer Localizer { get; private set; }

        public void ExecuteConnector()
        {
            OpenTab(ConnectorTab, () => new Connector_detail(this));
        }

        public void ExecuteWire()
        {
            OpenTab(WireTab, () => new Wire_detail(this));
        }

        public void ExecuteCodes()
        {
            using (var form = new CodeManagerForm(this))
                form.ShowDialog();
        }

        /// <summary>A new row in the wire list.</summary>
        public void ExecuteNew()
        {
            var wires = ActivePanel() as Wire_detail;
            if (wires != null) wires.WireGridAddNewRow();
        }

        public void ExecuteDelete()
        {
            var wires = ActivePanel() as Wire_detail;
            if (wires != null) wires.WireGridDeleteRow();
        }

        public void ExecuteSave()
        {
            var wires = ActivePanel() as Wire_detail;
            if (wires != null) wires.WireSaveManager();
        }

        public void ExecuteRefresh()
        {
            Control panel = ActivePanel();
            if (panel is Wire_detail) ((Wire_detail)panel).WireMainGridRefresh();
            else if (panel is Connector_detail) ((Connector_detail)panel).ConnectorMainGridRefresh();
        }

        /// <summary>Shows the favourites list, or hides it when it is shown.</summary>
        public void ExecuteFavorite()
        {
            DockPanel panel = Guis.DockPanel;
            if (panel == null) return;
            panel.Visibility = panel.Visibility == DockVisibility.Visible ? DockVisibility.Hidden : DockVisibility.Visible;
        }

        public void ExecuteNewHorizontalTabGroup()
        {
            NewTabGroup(Orientation.Horizontal);
        }

        public void ExecuteNewVerticalTabGroup()
        {
            NewTabGroup(Orientation.Vertical);
        }

        /// <summary>Puts all tabs back into one group.</summary>
        public void ExecuteScatterTabGroup()
        {
            TabbedView view = Guis.TabbedView;
            view.DocumentGroups.Clear();
            var group = new DocumentGroup();
            foreach (BaseDocument document in view.Documents)
                if (document is Document) group.Items.Add((Document)document);
            view.DocumentGroups.Add(group);
        }

        /// <summary>Reads the connectors and wires of a library XML file and stores them in the
        /// library, completed with the materials, wire colours and wire specifications of the file.</summary>
        public void ExecuteXmlUploader()
        {
            var dlg = new OpenFileDialog { Filter = "XML files (*.xml)|*.xml", FilterIndex = 1 };
            if (dlg.ShowDialog() != DialogResult.OK) return;

            var connectors = new List<Connectorpart>();
            var wires = new List<Wirepart>();
            var materialMap = new Dictionary<string, string>();
            var wireMap = new Dictionary<string, Lemonade.Pair<string, string>>();
            var wireSpecMap = new Dictionary<string, double>();
            using (var reader = new XmlTextReader(dlg.FileName))
            {
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element) continue;
                    switch (reader.Name)
                    {
                        case "connectorpart":
                            Connectorpart c = XmlHelper.CreateConnectorByXml(reader);
                            if (c != null) connectors.Add(c);
                            break;
                        case "wirepart":
                            Wirepart w = XmlHelper.CreateWireByXml(reader);
                            if (w != null) wires.Add(w);
                            break;
                        case "librarymaterial":
                            Librarymaterial m = XmlHelper.CreateLibrarymaterialByXml(reader);
                            if (m != null && m.librarymaterial_id != null) materialMap[m.librarymaterial_id] = m.materialcode;
                            break;
                        case "librarywire":
                            Librarywire lw = XmlHelper.CreatelibrarywireByXml(reader);
                            if (lw != null && lw.librarywire_id != null)
                                wireMap[lw.librarywire_id] = new Lemonade.Pair<string, string>(lw.librarywirespec_id, lw.wirecolor ?? string.Empty);
                            break;
                        case "librarywirespec":
                            Librarywirespec spec = XmlHelper.CreateLibraryWirespecByXml(reader);
                            if (spec != null && spec.librarywirespec_id != null) wireSpecMap[spec.librarywirespec_id] = spec.csa;
                            break;
                    }
                }
            }

            // The file has no supplier or customer part numbers, component types or colours of its
            // own, so those tables are empty.
            var none = new Dictionary<string, string>();
            List<DConnector> dConnectors = XmlHelper.ConnectorComplete(connectors, none, materialMap, none, none, none);
            List<DWire> dWires = XmlHelper.WireComplete(wires, none, materialMap, wireMap, wireSpecMap);

            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.LibraryTool.ToString());
            var nm = new NetMessage(AccessConfiguration.User);
            if (dConnectors.Count > 0) NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.DConnector, dConnectors);
            if (dWires.Count > 0) NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.DWire, dWires);
            if (nm.Queries.Count == 0) return;

            bool ok;
            NetObjUtil.Send(nm, false, out ok);
            if (!ok) return;
            XtraMessageBox.Show(Localizer.GetCaption(MenuStrings.IDS_SUCCESS));
            ExecuteRefresh();
        }

        private Control ActivePanel()
        {
            BaseDocument document = Guis.TabbedView.ActiveDocument;
            return document == null ? null : document.Control;
        }

        /// <summary>Brings the tab of the kind to the front, creating it the first time.</summary>
        private void OpenTab(string kind, System.Func<Control> create)
        {
            TabbedView view = Guis.TabbedView;
            foreach (BaseDocument document in view.Documents)
            {
                if (kind.Equals(document.Tag))
                {
                    view.ActivateDocument(document);
                    return;
                }
            }
            BaseDocument added = view.AddDocument(create(), kind);
            added.Tag = kind;
            view.ActivateDocument(added);
        }

        /// <summary>The active tab goes into a new group beside the others.</summary>
        private void NewTabGroup(Orientation orientation)
        {
            TabbedView view = Guis.TabbedView;
            var document = view.ActiveDocument as Document;
            if (document == null) return;
            view.Orientation = orientation;
            var group = new DocumentGroup();
            group.Items.Add(document);
            group.SelectedDocument = document;
            view.DocumentGroups.Add(group);
        }
    }
}
