/*
 * Switches the active tab of a DevExpress TabbedView with the mouse's side buttons. XButton1 steps
 * to the previous document and XButton2 to the next, and both wrap around at the ends. Do reports
 * whether the mouse event was handled.
 */
#region using;

using System;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Base;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views;

using System.Windows.Forms;

#endregion;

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

        /// <summary>
        /// Returns false for any other button, a missing view or no active document. Otherwise it
        /// returns true, even if no document could be activated.
        /// </summary>
        public bool Do(MouseEventArgs e)
        {
            _preButton = e.Button == MouseButtons.XButton1;
            _nextButton = e.Button == MouseButtons.XButton2;

            if (!_preButton && !_nextButton) return false;
            if (_tabView == null) return false;

            BaseDocument doc = _tabView.ActiveDocument;
            if (doc == null) doc = _tabView.ActiveFloatDocument;

            if (doc == null) return false;

            int currentIndex = _tabView.Documents.IndexOf(doc);
            int currentFloatIndex = _tabView.FloatDocuments.IndexOf(doc);

            // A floating active document is not in Documents, so its index becomes 0 and stepping
            // starts from the first tab.
            if (currentIndex < 0) currentIndex = 0;

            // With three tabs, the next button from index 2 gives 3, which Update rejects, so
            // index 0 is activated. The previous button from index 0 gives -1, so index 2 is
            // activated.
            int move = currentIndex + MoveIndex;

            if (move < 0)
            {
                Update(_tabView.Documents, _tabView.Documents.Count - 1);
            }
            if (move > -1)
            {
                if (!Update(_tabView.Documents, move))
                    Update(_tabView.Documents, 0);
            }
            return true;
        }

        /// <summary>
        /// Activates documents[idx] only when idx lies in 0..Count-1, inside BeginUpdate/EndUpdate.
        /// It returns false otherwise, including for an empty collection.
        /// </summary>
        private bool Update(BaseDocumentCollection documents, int idx)
        {
            if (idx < 0) return false;

            int count = documents.Count;

            int maxIndex = count - 1;

            if (maxIndex < 0) return false;
            if (idx > maxIndex) return false;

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

                if (_nextButton) return +1;

                return 0;
            }
        }
    }
}
