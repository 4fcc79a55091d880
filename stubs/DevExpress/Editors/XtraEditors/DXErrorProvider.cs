// Stand-in for DevExpress.XtraEditors.DXErrorProvider (not the real library): DXErrorProvider on the WinForms ErrorProvider, ErrorType and ErrorInfo, written from the calls this project makes.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    public partial class ErrorInfo
    {
        public ErrorInfo() { ErrorText = ""; }

        public ErrorInfo(string errorText, ErrorType errorType)
        {
            ErrorText = errorText;
            ErrorType = errorType;
        }

        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
    }

    /// <summary>Shows an error icon with a tooltip next to a control; editors also keep the text in ErrorText.</summary>
    public partial class DXErrorProvider : Component
    {
        private readonly ErrorProvider provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private readonly System.Collections.Generic.List<Control> controls = new System.Collections.Generic.List<Control>();

        public DXErrorProvider() { }

        public DXErrorProvider(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public ContainerControl ContainerControl { get { return provider.ContainerControl; } set { provider.ContainerControl = value; } }
        public object DataSource { get { return provider.DataSource; } set { provider.DataSource = value; } }
        public string DataMember { get { return provider.DataMember; } set { provider.DataMember = value; } }

        public void SetError(Control control, string errorText) { SetError(control, errorText, ErrorType.Default); }

        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (control == null) return;
            // Every error type except None shows the same WinForms error icon here, while
            // DevExpress draws a different icon for types such as Information, Warning and
            // Critical.
            string text = errorType == ErrorType.None ? "" : errorText ?? "";
            provider.SetError(control, text);
            var edit = control as BaseEdit;
            if (edit != null) edit.ErrorText = text;
            if (!controls.Contains(control)) controls.Add(control);
        }

        public void ClearErrors()
        {
            foreach (Control control in controls) SetError(control, "", ErrorType.None);
            controls.Clear();
            provider.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) provider.Dispose();
            base.Dispose(disposing);
        }
    }
}
