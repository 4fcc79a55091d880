// Written from its callers (CHS_SymbolLibImporter of 019_MigrationLogicIO, which fills it, and SymbolXmlUploader of
// 037/073_ProjectSystem, which turns it into a symbol document): no file of the tree held it.
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Kernel;

namespace WiringSystem.Logic.IO
{
    /// <summary>
    /// One symbol read from a CHS symbol library: its id and name, the figures of its body, the
    /// figures around it (the label rows, kept as template figures), its bounds and the four label
    /// boxes (series / customer part number / vendor part number / name) placed around the body.
    /// </summary>
    public class CHS_Symbol
    {
        public CHS_Symbol()
        {
            Id = "";
            Name = "";
            Figures = new List<IFigure>();
            TemplateFigures = new List<IFigure>();
        }

        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>Figures of the symbol body (inside OnlySymbolBnd).</summary>
        public List<IFigure> Figures { get; set; }

        /// <summary>Figures of the symbol that reach into the label rows.</summary>
        public List<IFigure> TemplateFigures { get; set; }

        /// <summary>Bounds of all figures of the symbol.</summary>
        public Rectangle2D Bnd { get; set; }

        /// <summary>Bounds of the body: Bnd without the label rows at top and bottom.</summary>
        public Rectangle2D OnlySymbolBnd { get; set; }

        /// <summary>Label box above the body ("Series").</summary>
        public IFigure TopPartNumTxt { get; set; }

        /// <summary>Label box at the lower left ("Customer PN").</summary>
        public IFigure BtmLeftPartNumTxt { get; set; }

        /// <summary>Label box at the lower right ("Vendor PN").</summary>
        public IFigure BtmRightPartNumTxt { get; set; }

        /// <summary>Label box of the symbol name.</summary>
        public IFigure NameTxt { get; set; }

        /// <summary>
        /// Tags the label rows with the symbol template's tag names, in the order the template
        /// creator reads them (CSTemplateOptions.Tags): the template figures (line), then the name,
        /// series, customer part number and vendor part number boxes (SymbolXmlUploader, 037).
        /// </summary>
        public void SetTags(List<string> tags)
        {
            if (tags == null || tags.Count == 0) return;
            foreach (IFigure f in TemplateFigures) f.Tag = tags[0];
            IFigure[] boxes = { NameTxt, TopPartNumTxt, BtmLeftPartNumTxt, BtmRightPartNumTxt };
            for (int i = 0; i < boxes.Length && i + 1 < tags.Count; i++)
                if (boxes[i] != null) boxes[i].Tag = tags[i + 1];
        }
    }
}
