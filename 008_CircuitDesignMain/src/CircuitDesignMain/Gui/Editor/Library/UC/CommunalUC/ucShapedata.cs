/*
 * Handles disposal and layout setup for the image control. InitializeComponent puts a single
 * PictureEdit into a table layout, applying localized resources to both.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CircuitDesignMain.Gui.Editor.Library.UC.CommunalUC
{
    partial class ucShapedata
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-held components are released only on an explicit Dispose, while the base
            // call runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucShapedata));
            imageLayoutpanel = new System.Windows.Forms.TableLayoutPanel();
            imagePictureEdit = new DevExpress.XtraEditors.PictureEdit();
            imageLayoutpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(imagePictureEdit.Properties)).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(imageLayoutpanel, "imageLayoutpanel");
            imageLayoutpanel.Controls.Add(imagePictureEdit, 0, 0);
            imageLayoutpanel.Name = "imageLayoutpanel";
            resources.ApplyResources(imagePictureEdit, "imagePictureEdit");
            imagePictureEdit.Name = "imagePictureEdit";
            imagePictureEdit.Properties.AccessibleDescription = resources.GetString("imagePictureEdit.Properties.AccessibleDescription");
            imagePictureEdit.Properties.AccessibleName = resources.GetString("imagePictureEdit.Properties.AccessibleName");
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(imageLayoutpanel);
            base.Name = "ucShapedata";
            imageLayoutpanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(imagePictureEdit.Properties)).EndInit();
            base.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel imageLayoutpanel;
        /// <summary>
        /// This is the editor returned by ImagePicture, where the captured, scaled page image is
        /// shown.
        /// </summary>
        private DevExpress.XtraEditors.PictureEdit imagePictureEdit;
    }
}
