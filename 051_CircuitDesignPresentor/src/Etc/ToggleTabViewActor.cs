/*
 * Switches the active document of a DevExpress TabbedView when a mouse side button is pressed:
 * XButton1 steps to the previous document and XButton2 to the next, wrapping at both ends. Do
 * records the pressed button in two fields, MoveIndex turns them into a step of -1 or +1, and
 * Update checks the index before it activates the document.
 */
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using System;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Etc
{
    public class ToggleTabViewActor
    {
        private TabbedView _tabView;
        private bool _preButton;
        private bool _nextButton;

        public ToggleTabViewActor(TabbedView tabView)
        {
            _tabView = tabView;
        }

        public bool Do(MouseEventArgs e)
        {
            _preButton = e.Button == MouseButtons.XButton1;
            _nextButton = e.Button == MouseButtons.XButton2;

            if (_preButton == false && _nextButton == false) return false;

            if (_tabView == null) return false;

            var doc = _tabView.ActiveDocument;

            if (doc == null) doc = _tabView.ActiveFloatDocument;  //XtraForm 모양의 Float 일경우

            if (doc == null) return false;

            var docIdx = _tabView.Documents.IndexOf(doc);
            var floatIdx = _tabView.FloatDocuments.IndexOf(doc);

            // A floating document may not be in Documents, so IndexOf gives -1 and the step then
            // starts from the first tab.
            if (docIdx < 0) docIdx = 0;

            var newDocIdx = docIdx + MoveIndex;

            // Stepping back from index 0 gives -1, so the last document is activated and the next
            // block is skipped.
            if (newDocIdx < 0)
            {
                Update(_tabView.Documents, _tabView.Documents.Count - 1);

            }

            if (newDocIdx > -1)
            {
                // Update returns false past the end. For example, with 3 documents at index 2,
                // next gives 3, so the first document is activated.
                if (Update(_tabView.Documents, newDocIdx) == false) Update(_tabView.Documents, 0);
            }

            return true;
        }

        private bool Update(DevExpress.XtraBars.Docking2010.Views.BaseDocumentCollection documents, int idx)
        {
            if (idx < 0) return false;

            var allCount = documents.Count;
            var maxIdx = allCount - 1;

            if (maxIdx < 0) return false;

            if (idx > maxIdx) return false;

            _tabView.BeginUpdate();
            _tabView.Controller.Activate(documents[idx]);
            _tabView.EndUpdate();

            return true;
        }

        private int MoveIndex
        {
            get
            {
                if (_preButton) return -1;
                else if (_nextButton) return 1;
                else return 0;
            }
        }
    }
}
