// Written from its callers (073 ProjectSystem FrmFolder, FrmProject through PnlLogicProject) because
// no file of the tree held it: a name box that knows the names already taken. The dialogs give it
// the taken names (AddNames), take out the edited object's own name (RemoveDetectName), and on OK
// refuse a name that is taken (DuplicateInputName) or empty (InvalidInputName); while typing, such a
// name shows in EmphasisForeColor.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace PanelUI
{
    public class DetectSameTextBox : DevExpress.XtraEditors.TextEdit
    {
        private readonly HashSet<string> _names = new HashSet<string>();
        private Color _normalForeColor = Color.Empty;

        public DetectSameTextBox()
        {
            EmphasisForeColor = Color.Red;
            TextChanged += (s, e) => UpdateTxtForeColor();
        }

        /// <summary>The text colour of a name that is taken or empty.</summary>
        public Color EmphasisForeColor { get; set; }

        public bool DuplicateInputName
        {
            get { return _names.Contains(Text ?? string.Empty); }
        }

        public bool InvalidInputName
        {
            get { return string.IsNullOrWhiteSpace(Text); }
        }

        public void AddNames(IEnumerable<string> names)
        {
            if (names == null) return;
            foreach (var name in names)
                if (name != null) _names.Add(name);
            UpdateTxtForeColor();
        }

        public void RemoveDetectName(string name)
        {
            if (name == null) return;
            _names.Remove(name);
            UpdateTxtForeColor();
        }

        public void UpdateTxtForeColor()
        {
            if (_normalForeColor.IsEmpty) _normalForeColor = ForeColor;
            ForeColor = DuplicateInputName || InvalidInputName ? EmphasisForeColor : _normalForeColor;
        }
    }
}
