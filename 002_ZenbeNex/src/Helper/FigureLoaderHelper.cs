/*
 * Prepares a loaded figure container for display on a CAD control. Visible layers are rebuilt and
 * each layer gets the control as its view, then every top-level figure is walked: tags are turned
 * into strings, nested figures get fresh unique names, and bounding boxes are set, with text boxes
 * measured through the control's view handler. Only then does the container restore its
 * name-to-figure map, rebuild colour hashes and renumber figures by position, so the map is built
 * from the renamed figures.
 */
namespace ZenbeNex.Helper
{
    using System.Collections.Generic;

    using ZenbeNex.Kernel;
    using ZenbeNex.View;

    using MongoDB.Bson;

    public class FigureLoaderHelper
    {
        /// <summary>
        /// If clearing leaves no visible layer, a default one is added first, so a container with
        /// three layers then ends with four visible layers.
        /// </summary>
        public static void InitLayers(CadControl cadControl, BasicFigureContainer bfc)
        {
            // clear visible layers
            cadControl.ClearVisibleFigureLayers();

            // add default layer first
            if (cadControl.NumberOfVisibleLayerCount == 0)
            {
                cadControl.AddVisibleFigureLayer();
            }

            // init layer owner
            // and add visible layers.
            foreach (ILayer layer in bfc.Layers)
            {
                layer.View = cadControl;

                cadControl.AddVisibleFigureLayer();
            }

            InitFigure(cadControl, bfc.AllFigures);

            // Runs after InitFigure because Reset has just given nested figures new unique names.
            bfc.RestoreUniqueNameToFigureMap();

            bfc.RebuildColorHashs();

            // Renumbers by current list position, keeping the loaded order.
            bfc.Reorder(resort: false);
        }

        /// <summary>
        /// Text boxes are computed through the view handler, while other figures compute their own.
        /// For a compound figure, every nested text figure at any depth is boxed before the
        /// compound's own SetBoundBoxes call.
        /// </summary>
        public static void InitFigure(CadControl cadControl, IEnumerable<IFigure> figures)
        {
            IViewHandler vh = cadControl.ViewHandler;
            ICompoundFigure cf = null;
            List<TextFigure> txtFigures = null;
            Rectangle2D bound = null;
            TextFigure txtFigure = null;
            foreach (IFigure figure in figures)
            {
                Reset(figure);


                #region set bounding box.

                if (IsNotTextFigure(figure))
                {
                    // is not text figure.
                    if (IsNotCompoundFigure(figure))
                    {
                        figure.SetBoundBoxes();
                    }
                    else
                    {
                        cf = figure as ICompoundFigure;
                        txtFigures = FindTextFigures(cf);
                        foreach (TextFigure tf in txtFigures)
                        {
                            bound = FigureItemUtil.GetTextBoundBox(tf, vh);
                            tf.SetBoundBoxes(bound);
                        }
                        figure.SetBoundBoxes();
                    }
                }
                else
                {
                    // A figure that implements IText but is not a TextFigure gets no box set.
                    txtFigure = figure as TextFigure;
                    if (txtFigure != null)
                    {
                        bound = FigureItemUtil.GetTextBoundBox(txtFigure, vh);
                        txtFigure.SetBoundBoxes(bound);
                    }
                }

                #endregion
            }
        }

        private static bool IsNotTextFigure(IFigure fg)
        {
            IText t = fg as IText;
            if (t == null)
                return true;
            return false;
        }

        private static bool IsNotCompoundFigure(IFigure fg)
        {
            // Only CompoundFigure instances take the nested-text path; any other figure just calls
            // its own SetBoundBoxes.
            CompoundFigure c = fg as CompoundFigure;
            if (c == null)
                return true;
            return false;
        }

        private static List<TextFigure> FindTextFigures(ICompoundFigure comFigure)
        {
            if (comFigure == null)
                return new List<TextFigure>();

            List<TextFigure> txtFigures = new List<TextFigure>();

            AddRecursiveTextFigures(comFigure, txtFigures);

            return txtFigures;
        }

        /// <summary>
        /// Collects TextFigure instances whose GeomType is Text or BackFillText, then descends into
        /// any child that is itself compound, so texts at every depth are gathered in tree order.
        /// </summary>
        private static void AddRecursiveTextFigures(ICompoundFigure comFigure, List<TextFigure> txtFigures)
        {
            if (comFigure == null ||
                comFigure.Figures == null)
                return;

            int txtType = (int)FigureCategory.Text;
            int textType = (int)FigureCategory.BackFillText;
            int type;
            TextFigure txtFigure;

            ICompoundFigure comFigure2;
            foreach (IFigure inFg in comFigure.Figures)
            {
                type = inFg.GeomType;
                if (type == txtType ||
                    type == textType)
                {
                    txtFigure = inFg as TextFigure;
                    if (txtFigure != null)
                        txtFigures.Add(txtFigure);
                }

                comFigure2 = inFg as ICompoundFigure;
                if (comFigure2 != null)
                {
                    AddRecursiveTextFigures(comFigure2, txtFigures);
                }
            }
        }

        private static void Reset(IFigure f)
        {
            // Any tag is replaced by its string form, so later checks such as the "Slot"
            // comparison work on text.
            if (f.Tag != null)
                f.Tag = f.Tag.ToString();

            ICompoundFigure cf = f as ICompoundFigure;
            if (cf != null && cf.Figures != null)
            {
                foreach (IFigure inFigure in cf.Figures)
                {
                    // Children tagged "Slot" keep their unique name; every other nested figure
                    // gets a new MongoDB ObjectId string. The top-level figure passed in is never
                    // renamed.
                    if (inFigure.Tag == null || !inFigure.Tag.ToString().Equals("Slot"))
                    {
                        inFigure.UniqueName = ObjectId.GenerateNewId().ToString();
                    }
                    // Recursion applies the same tag conversion and renaming to grandchildren and
                    // deeper.
                    Reset(inFigure);
                }
            }
        }
    }
}
