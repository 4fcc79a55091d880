namespace CircuitDesignPresentor.Gui
{
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// This class shows a dialog in a STA thread and synchronizes back.
    /// 
    /// The trick is to start a STA thread in which the dialog is shown and wait for the thread to end.
    /// </summary>
    ///<remarks>
    /// 跨线程访问OpenFileDialog
    /// </remarks>
    
    public class DialogState
    {
        public DialogResult result;
        public FileDialog dialog;

        public void ThreadProcShowDialog()
        {
            // Runs on the worker thread; no owner window is passed to ShowDialog.
            result = dialog.ShowDialog();
        }
    }

    /// <summary>
    /// Shows a file dialog on its own STA thread and blocks the caller until it closes.
    /// </summary>
    public class STAShowDialogger
    {
        public DialogResult Show(FileDialog dialog) 
        {
            // Show the dialog on a separate thread and wait for it to finish.
            // File dialogs need a single-threaded apartment, so the apartment
            // state of the thread is set to STA.
            DialogState state = new DialogState(); 
            state.dialog = dialog; 
            
            Thread t = new Thread(new ThreadStart(state.ThreadProcShowDialog));
            // Must be set before Start; the apartment state cannot be changed once the thread
            // runs.
            t.SetApartmentState(ApartmentState.STA); 
            // Join blocks the calling thread until the dialog closes, so result is read only after
            // ShowDialog has returned.
            t.Start(); t.Join(); 
            
            return state.result;
        }
    }
}
