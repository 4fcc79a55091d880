using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace CircuitDesignPresentor.Gui.Editor
{
    /// <summary>
    /// Button editor whose buttons are drawn as glyph buttons with a caption that can be
    /// overridden.
    /// </summary>
#if DUPLICATE_COPY // MyRepositoryItemButtonEdit builds from 051_CircuitDesignPresentor/src/Gui/Editor/PnlOptionEditor.cs
    public class MyRepositoryItemButtonEdit : RepositoryItemButtonEdit
    {
        public override BaseEditViewInfo CreateViewInfo()
        {
            return new MyRepositoryItemButtonEditViewInfo(this);
        }
    }
#endif
#if DUPLICATE_COPY // MyRepositoryItemButtonEditViewInfo builds from 051_CircuitDesignPresentor/src/Gui/Editor/PnlOptionEditor.cs
    public class MyRepositoryItemButtonEditViewInfo : ButtonEditViewInfo
    {
        public MyRepositoryItemButtonEditViewInfo(RepositoryItem item) : base(item)
        {
        }
        protected override EditorButtonObjectInfoArgs CreateButtonInfo(EditorButton button, int index)
        {
            // Each button is replaced with a MyEditorButton that copies the original button's
            // settings and caption, drawn as a glyph button.
            EditorButton newButton = new MyEditorButton(button.Caption);
            newButton.Assign(button);
            newButton.Kind = ButtonPredefines.Glyph;
            return base.CreateButtonInfo(newButton, index);
        }
    }
#endif
    public class MyEditorButton : EditorButton
    {
        public MyEditorButton() : this(string.Empty)
        {
        }

        private string myCaption = "";
        public MyEditorButton(string myCaption) : base()
        {
            this.myCaption = myCaption;
            // Glyph kind lets the caption text be shown in place of a predefined icon.
            this.Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
        }
        public override string Caption
        {
            get
            {
                return myCaption;
            }
            set
            {
                myCaption = value;
            }
        }
    }
}
