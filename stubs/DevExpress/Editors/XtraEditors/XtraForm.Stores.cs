// Stand-in for DevExpress.XtraEditors (not the real library): the designer-serialised background
// settings of XtraForm and its image collection for HTML text, written from the calls this project
// makes (053 Insert_ConnForming.Designer.cs).
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public partial class XtraForm
    {
        /// <summary>The background image as the designer stores it; it is the form's BackgroundImage.</summary>
        public Image BackgroundImageStore
        {
            get { return BackgroundImage; }
            set { BackgroundImage = value; }
        }

        /// <summary>The background image layout as the designer stores it; it is the form's BackgroundImageLayout.</summary>
        public ImageLayout BackgroundImageLayoutStore
        {
            get { return BackgroundImageLayout; }
            set { BackgroundImageLayout = value; }
        }

        /// <summary>Images that HTML-formatted captions of the form may show.</summary>
        public object HtmlImages { get; set; }
    }
}
