// Stand-in for DevExpress XtraTreeList (not the real library): cell errors of the focused node
// (SetColumnError, ClearColumnErrors, shown as the table cell's error icon) and ImportFromXml, which
// builds nodes from an XML file, written from the calls this project makes.
// XML read by ImportFromXml: a root element holding <Node> elements; a node's other child elements are
// its cell values, named by column field name (a missing column is added), and its <Node> children
// are its child nodes, e.g. <TreeList><Node><Permission>Edit Project</Permission><Node>...</Node></Node></TreeList>.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public partial class TreeList
    {
        private readonly Dictionary<Tuple<TreeListNode, TreeListColumn>, ErrorInfo> columnErrors = new Dictionary<Tuple<TreeListNode, TreeListColumn>, ErrorInfo>();

        /// <summary>Sets (or, with an empty text, clears) the error of the focused node's cell in the column.</summary>
        public void SetColumnError(TreeListColumn column, string errorText)
        {
            SetColumnError(column, errorText, ErrorType.Default);
        }

        public void SetColumnError(TreeListColumn column, string errorText, ErrorType errorType)
        {
            TreeListNode node = FocusedNode;
            if (node == null || column == null) return;
            var key = Tuple.Create(node, column);
            if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None) columnErrors.Remove(key);
            else columnErrors[key] = new ErrorInfo(errorText, errorType);
            InvalidateNode(node);
        }

        public void ClearColumnErrors()
        {
            var nodes = columnErrors.Keys.Select(k => k.Item1).Distinct().ToList();
            columnErrors.Clear();
            foreach (TreeListNode node in nodes) InvalidateNode(node);
        }

        internal string GetCellErrorText(TreeListNode node, TreeListColumn column)
        {
            ErrorInfo info;
            return node != null && column != null && columnErrors.TryGetValue(Tuple.Create(node, column), out info) ? info.ErrorText : string.Empty;
        }

        /// <summary>Replaces the nodes with those the XML file describes (see the format at the top of this file).</summary>
        public void ImportFromXml(string xmlFile)
        {
            XDocument document = XDocument.Load(xmlFile);
            BeginUnboundLoad();
            try
            {
                ClearNodes();
                columnErrors.Clear();
                ImportXmlNodes(document.Root, null);
            }
            finally
            {
                EndUnboundLoad();
            }
        }

        private void ImportXmlNodes(XElement parent, TreeListNode parentNode)
        {
            foreach (XElement element in parent.Elements("Node"))
            {
                var values = new List<object>();
                foreach (XElement cell in element.Elements().Where(e => e.Name.LocalName != "Node"))
                {
                    TreeListColumn column = Columns.ColumnByFieldName(cell.Name.LocalName) ?? Columns.AddVisible(cell.Name.LocalName);
                    int index = Columns.IndexOf(column);
                    while (values.Count <= index) values.Add(null);
                    values[index] = cell.Value;
                }
                TreeListNode node = AppendNode(values.ToArray(), parentNode);
                ImportXmlNodes(element, node);
            }
        }
    }

    internal sealed partial class TreeTable
    {
        protected override void OnCellErrorTextNeeded(DataGridViewCellErrorTextNeededEventArgs e)
        {
            base.OnCellErrorTextNeeded(e);
            TreeListNode node = NodeAt(e.RowIndex);
            TreeListColumn column = e.ColumnIndex >= 0 && e.ColumnIndex < ShownColumns.Count ? ShownColumns[e.ColumnIndex] : null;
            string text = tree.GetCellErrorText(node, column);
            if (!string.IsNullOrEmpty(text)) e.ErrorText = text;
        }
    }
}
