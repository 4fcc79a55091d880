/*
 * Alt+Q copies the id of the symbol tree's HitNode to the clipboard, and Alt+W opens a test form
 * with four lookup panels, each reading one ID from a text box. The panels look up a symbol
 * document, a symbol manager, a symbol drawing (rendered in a CadControl) and a node of the
 * "SymbolTree" tree structure. Every handler is a lambda that captures the controls created in the
 * same call, so each Alt+W produces an independent form with its own state. The document and
 * manager lookups read from the collections of _dbName. The drawing figures are fetched by ID
 * alone.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using ZenbeNex.Helper;
using CircuitDesignPresentor.IO;
using ZenbeNex;
using CircuitDesignPackage.Document;
using ZenbeNex.View;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ProjectSystem.Action
{
    internal class JWSymbolTestCode
    {
        /// <summary>
        /// _dbName selects the database used by the FindDocument lookups, and _selectedSymDocId may
        /// be null, in which case the ID boxes start empty.
        /// </summary>
        public static void SymbolMainTree_KeyDown(object sender, KeyEventArgs e, AboveApp _app, string _dbName, string _selectedSymDocId)
        {
            if (e.Alt && e.KeyCode == Keys.Q)
            {
                TreeListNode node = _app.SymbolProjectTree.HitNode;
                // Clipboard.SetText throws on a null or empty string, so this step depends on
                // GetId returning a non-empty id for the hit node.
                string id = _app.SymbolProjectTree.GetId(node);

                Clipboard.SetText(id);
            }

            if (e.Alt && e.KeyCode == Keys.W)
            {
                // The form is sized to hold three 370-pixel boxes across the top row (at Left 10,
                // 400 and 790) and the drawing box beneath them (at Top 270); it is shown
                // modeless, so this method returns as soon as it is displayed.
                Form testForm = new Form() { Text = "테스트 화면", Width = 1190, Height = 700 };

                // SymbolDocument 영역
                GroupBox gbDocument = new GroupBox() { Text = "SymbolDocument", Left = 10, Top = 10, Width = 370, Height = 250 };
                LabelControl lblDocId = new LabelControl() { Left = 10, Top = 30, Width = 30, Text = "ID:" };
                TextBox txtDocId = new TextBox() { Left = 50, Top = 25, Width = 250 };
                Button btnDocOk = new Button() { Text = "확인", Left = 310, Top = 25, Width = 50 };
                MemoEdit lblDocResult = new MemoEdit() { Left = 10, Top = 70, Width = 340, Height = 150 };
                gbDocument.Controls.Add(lblDocId);
                gbDocument.Controls.Add(txtDocId);
                gbDocument.Controls.Add(btnDocOk);
                gbDocument.Controls.Add(lblDocResult);

                // SymbolManager 영역
                GroupBox gbManager = new GroupBox() { Text = "SymbolManager", Left = 400, Top = 10, Width = 370, Height = 250 };
                LabelControl lblMgrId = new LabelControl() { Left = 10, Top = 30, Width = 30, Text = "ID:" };
                TextBox txtMgrId = new TextBox() { Left = 50, Top = 25, Width = 250 };
                Button btnMgrOk = new Button() { Text = "확인", Left = 310, Top = 25, Width = 50 };
                MemoEdit lblMgrResult = new MemoEdit() { Left = 10, Top = 70, Width = 340, Height = 150 };
                gbManager.Controls.Add(lblMgrId);
                gbManager.Controls.Add(txtMgrId);
                gbManager.Controls.Add(btnMgrOk);
                gbManager.Controls.Add(lblMgrResult);

                // SymbolDrawing 영역
                GroupBox gbDrawing = new GroupBox() { Text = "SymbolDrawing", Left = 10, Top = 270, Width = 1150, Height = 350 };
                LabelControl lblDrawId = new LabelControl() { Left = 10, Top = 30, Width = 30, Text = "ID:" };
                TextBox txtDrawId = new TextBox() { Left = 50, Top = 25, Width = 630 };
                Button btnDrawOk = new Button() { Text = "확인", Left = 700, Top = 25, Width = 50 };
                Panel pnlDrawResult = new Panel() { Left = 10, Top = 70, Width = 740, Height = 350 };
                // The CadControl is not added to the group box here; one instance per form is
                // reused and placed into pnlDrawResult only after a successful drawing lookup.
                CadControl cadControl = new CadControl() { Left = 10, Top = 70, Width = 730, Height = 350 };
                gbDrawing.Controls.Add(lblDrawId);
                gbDrawing.Controls.Add(txtDrawId);
                gbDrawing.Controls.Add(btnDrawOk);
                gbDrawing.Controls.Add(pnlDrawResult);

                // CVTreeNode 영역
                GroupBox gbTree = new GroupBox() { Text = "CVTreeNode", Left = 790, Top = 10, Width = 370, Height = 250 };
                LabelControl lblTreeId = new LabelControl() { Left = 10, Top = 30, Width = 30, Text = "ID:" };
                TextBox txtTreeId = new TextBox() { Left = 50, Top = 25, Width = 250 };
                Button btnTreeOk = new Button() { Text = "확인", Left = 310, Top = 25, Width = 50 };
                MemoEdit lblTreeResult = new MemoEdit() { Left = 10, Top = 70, Width = 340, Height = 150 };
                gbTree.Controls.Add(lblTreeId);
                gbTree.Controls.Add(txtTreeId);
                gbTree.Controls.Add(btnTreeOk);
                gbTree.Controls.Add(lblTreeResult);

                // 초기값
                string id = "";
                // A null selection leaves the ID as the empty string; only the document and tree
                // boxes are prefilled, while the manager and drawing boxes start blank.
                if (_selectedSymDocId != null) id = _selectedSymDocId;
                txtDocId.Text = id ?? "";
                txtTreeId.Text = id ?? "";

                // cvDocument
                btnDocOk.Click += (s, args) =>
                {
                    // Input is trimmed, so whitespace-only text counts as empty and only shows the
                    // prompt.
                    string docId = txtDocId.Text.Trim();
                    if (string.IsNullOrEmpty(docId))
                    {
                        lblDocResult.Text = "ID를 입력하세요.";
                        lblDocResult.Visible = true;
                        return;
                    }
                    // This interim text is overwritten on both paths below, by the not-found
                    // message or by the full result.
                    lblDocResult.Text = $"SymbolDocument ID: {docId}\n결과: ...";

                    // A null result means no SymbolDocument with this ID exists in the
                    // SymbolDocument collection of _dbName.
                    SymbolDocument doc = NetObjGetter.FindDocument<SymbolDocument>(_dbName, CollectionNames.SymbolDocument, docId);

                    if (doc == null)
                    {
                        lblDocResult.Text = "검색 결과가 없습니다.";
                        lblDocResult.Visible = true;
                        return;
                    }

                    System.Text.StringBuilder sb = new System.Text.StringBuilder();

                    sb.AppendLine("SymbolDocument ID: " + doc.Id);
                    sb.AppendLine("Name: " + doc.Name);
                    sb.AppendLine("ParentId: " + doc.ParentId);

                    sb.AppendLine("LibraryIds:");
                    // Only the keys of LibraryIds are listed, one per line and tab-indented.
                    foreach (var child in doc.LibraryIds)
                    {
                        sb.AppendLine("\t" + child.Key);
                    }


                    sb.AppendLine($"ViewType: {doc.ViewType}");
                    sb.AppendLine($"Category: {doc.Category}");

                    sb.AppendLine("ViewTypeDrawings:");

                    lblDocResult.Text = sb.ToString();
                    lblDocResult.Visible = true;
                };




                // cvManager
                btnMgrOk.Click += (s, args) =>
                {
                    string mgrId = txtMgrId.Text.Trim();
                    if (string.IsNullOrEmpty(mgrId))
                    {
                        lblMgrResult.Text = "ID를 입력하세요.";
                        return;
                    }

                    // The SymbolManager is read from the SymbolAndLibraryPair collection, not from
                    // a collection named after managers.
                    SymbolManager manager = NetObjGetter.FindDocument<SymbolManager>(_dbName, CollectionNames.SymbolAndLibraryPair, mgrId);
                    if (manager == null)
                    {
                        lblMgrResult.Text = "검색 결과가 없습니다.";
                        return;
                    }

                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.AppendLine("SymbolManager ID: " + manager.Id);
                    sb.AppendLine("SymbolIds:");
                    // Only the keys of SymbolIds are printed; ViewTypeToMainSymbolId is printed
                    // below as "key: value" pairs.
                    foreach (string sid in manager.SymbolIds.Keys)
                        sb.AppendLine("\t" + sid);

                    sb.AppendLine("ViewTypeToMainSymbolId:");
                    foreach (var kv in manager.ViewTypeToMainSymbolId)
                        sb.AppendLine($"\t{kv.Key}: {kv.Value}");

                    lblMgrResult.Text = sb.ToString();
                };



                // cvDrawing
                btnDrawOk.Click += (s, args) =>
                {
                    string drawId = txtDrawId.Text.Trim();
                    if (string.IsNullOrEmpty(drawId))
                    {
                        pnlDrawResult.Controls.Clear();
                        pnlDrawResult.Controls.Add(new Label()
                        {
                            Text = "ID를 입력하세요.",
                            AutoSize = true,
                            ForeColor = Color.Red
                        });
                        pnlDrawResult.Visible = true;
                        return;
                    }

                    // Unlike the other panels, this lookup takes only the ID and does not use
                    // _dbName.
                    BasicFigureContainer bfc = NetObjGetter.GetSymbolFcBySymbolId(drawId);
                    if (bfc == null)
                    {
                        pnlDrawResult.Controls.Clear();
                        pnlDrawResult.Controls.Add(new Label()
                        {
                            Text = "검색 결과가 없습니다.",
                            AutoSize = true,
                            ForeColor = Color.Red
                        });
                        pnlDrawResult.Visible = true;
                        return;
                    }

                    // Clearing the panel removes the labels, TextEdits and the CadControl left by
                    // an earlier click, and clearing the figure container drops the previous
                    // drawing before a new one is built.
                    pnlDrawResult.Controls.Clear();
                    cadControl.FigureContainer.Clear();
                    // The new container gets a list copy of the source's default figures and a
                    // reference to each source layer, apart from the three skipped layer
                    // categories (back side, terminal and pin name), which are never drawn here.
                    BasicFigureContainer nfc = new BasicFigureContainer(cadControl);
                    nfc.SaveFigures = bfc.DefaultFigures.ToList();

                    foreach (ZenbeNex.ILayer layer in bfc.Layers)
                    {
                        if (layer.Name == CircuitLayerCategory.L0_BackSide.ToString())
                            continue;
                        if (layer.Name == SymbolLayerCategory.L31_Terminal.ToString())
                            continue;
                        if (layer.Name == SymbolLayerCategory.L32_PinName.ToString())
                            continue;

                        nfc.Layers.Add(layer);
                    }

                    // The container must be assigned first, because InitLayers reads it back
                    // through cadControl.FigureContainer; zooming and rendering follow once layers
                    // and images are set.
                    cadControl.FigureContainer = nfc;
                    FigureLoaderHelper.InitLayers(cadControl, cadControl.FigureContainer as BasicFigureContainer);
                    IOHelper.SetImagesForSymbol(cadControl);

                    cadControl.ZoomDocumentArea();
                    cadControl.View.RenderAll(true);
                    // Dock Fill overrides the Left, Top, Width and Height given when the control
                    // was created.
                    cadControl.Dock = DockStyle.Fill;

                    // The drawing's metadata comes from a second lookup in the SzDrawing
                    // collection using the same ID; when no record is found the fields stay blank.
                    SzDrawingDoc doc = NetObjGetter.FindDocument<SzDrawingDoc>(_dbName, CollectionNames.SzDrawing, drawId);
                    pnlDrawResult.Controls.Add(new TextEdit() { Text = "Tag: " + doc?.Tag, Dock = DockStyle.Top });
                    pnlDrawResult.Controls.Add(new TextEdit() { Text = "RelationId: " + doc?.RelationId, Dock = DockStyle.Top });

                    pnlDrawResult.Controls.Add(cadControl);
                };



                // cvTreeNode
                btnTreeOk.Click += (s, args) =>
                {
                    string nodeId = txtTreeId.Text.Trim();
                    if (string.IsNullOrEmpty(nodeId))
                    {
                        lblTreeResult.Text = "ID를 입력하세요.";
                        return;
                    }

                    // The whole "SymbolTree" structure is fetched on every click, and a missing
                    // structure or a missing node both end in the same no-node message via the
                    // null-conditional call.
                    CVTreeStructure doc = NetObjGetter.FindDocument<CVTreeStructure>(_dbName, CollectionNames.CVTreeStructure, "SymbolTree");
                    CVTreeNode node = doc?.FindNode(nodeId);
                    if (node == null)
                    {
                        lblTreeResult.Text = "검색된 노드가 없습니다.";
                        return;
                    }

                    System.Text.StringBuilder sb = new System.Text.StringBuilder();

                    sb.AppendLine("NodeId : " + node.Id);
                    sb.AppendLine("ParentId : " + node.ParentId);
                    sb.AppendLine("Name : " + node.Name);
                    sb.AppendLine($"Level : {node.Level}");
                    sb.AppendLine($"Category : {node.Catg}");

                    // The Attr section appears only when attributes exist; the leading "\n" puts a
                    // blank line before its header.
                    if (node.Attrs != null && node.Attrs.Count > 0)
                    {
                        sb.AppendLine("\nAttr:");
                        foreach (var attr in node.Attrs)
                        {
                            sb.AppendLine("\t" + attr.Key + ": " + attr.Value);
                        }
                    }

                    lblTreeResult.Text = sb.ToString();
                };



                // The group boxes are added after all handlers are wired, and because the form
                // owns them, closing the modeless form disposes them together with the CadControl
                // if it was placed in the panel.
                testForm.Controls.Add(gbDocument);
                testForm.Controls.Add(gbManager);
                testForm.Controls.Add(gbDrawing);
                testForm.Controls.Add(gbTree);

                testForm.Show();
            }

        }

    }
}
