/*
 * Prepares loaded figure data for display on a CadControl. InitLayers rebuilds the control's
 * visible layer list from the container's layers and then passes every figure to InitFigure.
 * InitFigure turns tags into strings, gives nested children fresh unique names and computes
 * bounding boxes, measuring text through the control's view handler. Only after that does
 * InitLayers rebuild the container's name map and color hashes and reorder the figures, so those
 * steps see the renamed children.
 */
#region namespace

using System.Collections.Generic;
using MongoDB.Bson;
using ZenbeNex.Helper;
using ZenbeNex.Kernel;
using ZenbeNex.View;

#endregion namespace

namespace ZenbeNex.Helper
{
    public class FigureLoader
    {
        #region ctor

        public FigureLoader() { }

        #endregion ctor

        #region public method

        /// <summary>
        /// RestoreUniqueNameToFigureMap must run after InitFigure, because Reset inside InitFigure
        /// replaces the UniqueName of child figures.
        /// </summary>
        public void InitLayers(CadControl cadControl, BasicFigureContainer bfc)
        {
            //init layer info
            cadControl.ClearVisibleFigureLayers();

            // When the control reports zero visible layers at this point, one extra layer is added
            // ahead of the per-layer ones; zero visible layers and two container layers give three
            // AddVisibleFigureLayer calls.
            if (cadControl.NumberOfVisibleLayerCount == 0)
            {
                cadControl.AddVisibleFigureLayer();
            }
            foreach (ILayer layer in bfc.Layers)
            {
                // Each layer is pointed back at this control as its view before its visible layer
                // is added.
                layer.View = cadControl;
                cadControl.AddVisibleFigureLayer();
            }

            // init figures in layers ( fill the bounding box in figures)
            InitFigure(cadControl, bfc.AllFigures);

            // init names for fast find figures
            bfc.RestoreUniqueNameToFigureMap();

            //rebuild color hash for fast color search
            bfc.RebuildColorHashs();

            //Reorder figures
            bfc.Reorder(false);
        }
        /// <summary>
        /// Each figure is reset first and then bounded by one of three paths chosen by its type:
        /// plain figure, compound or text.
        /// </summary>
        public void InitFigure(CadControl cadControl, IEnumerable<IFigure> figures)
        {
            IViewHandler viewHandler = cadControl.ViewHandler;

            foreach (IFigure eachFigure in figures)
            {
                Reset(eachFigure);

                if (IsNotTextFigure(eachFigure))
                {
                    if (IsNotCompoundFigure(eachFigure))
                    {
                        eachFigure.SetBoundBoxes();
                    }
                    else
                    {
                        // Text figures found at any depth inside the compound get boxes measured
                        // through the view handler before the compound's own SetBoundBoxes call.
                        ICompoundFigure comFigure = eachFigure as ICompoundFigure;

                        List<TextFigure> txtFigures = FindTextFigures(comFigure);
                        foreach (TextFigure txtFg in txtFigures)
                        {
                            Rectangle2D rect2D = FigureItemUtil.GetTextBoundBox(txtFg, viewHandler);
                            txtFg.SetBoundBoxes(rect2D);
                        }
                        eachFigure.SetBoundBoxes();
                    }
                }
                else // Text
                {
                    // An IText that is not a TextFigure falls through and gets no bounding box
                    // here.
                    TextFigure txtFg = eachFigure as TextFigure;
                    if (txtFg != null)
                    {
                        Rectangle2D rect2D = FigureItemUtil.GetTextBoundBox(txtFg, viewHandler);
                        txtFg.SetBoundBoxes(rect2D);
                    }
                }
            }
        }

        #endregion public method

        #region private method

        private bool IsNotTextFigure(IFigure fg)
        {
            if (fg as IText == null)
                return true;
            return false;
        }

        private bool IsNotCompoundFigure(IFigure fg)
        {
            if (fg as CompoundFigure == null)
                return true;
            return false;
        }

        /// <summary>
        /// Returns an empty list for a null compound, so the caller can loop over the result
        /// without a check.
        /// </summary>
        private List<TextFigure> FindTextFigures(ICompoundFigure comFigure)
        {
            if (comFigure == null)
                return new List<TextFigure>();

            List<TextFigure> txtFigures = new List<TextFigure>();
            AddRecursiveTextFigures(comFigure, txtFigures);

            return txtFigures;
        }

        private void AddRecursiveTextFigures(ICompoundFigure comFigure, List<TextFigure> txtFigures)
        {
            if (comFigure == null || comFigure.Figures == null)
                return;

            // A child is collected only when its GeomType equals one of these two values and it is
            // a TextFigure; every nested compound is searched whether or not it matched.
            int txtGeomType = -86;
            int sndGeomType = -83;

            foreach (IFigure eachFigure in comFigure.Figures)
            {
                int geomType = eachFigure.GeomType;
                if (geomType == txtGeomType || geomType == sndGeomType)
                {
                    TextFigure txtFigure = eachFigure as TextFigure;
                    if (txtFigure != null)
                        txtFigures.Add(txtFigure);
                }

                ICompoundFigure cf = eachFigure as ICompoundFigure;
                if (cf != null)
                {
                    AddRecursiveTextFigures(cf, txtFigures);
                }
            }
        }

        /// <summary>
        /// Replaces Tag with its string form and, walking every nested compound, gives each child
        /// whose Tag is not the string Slot a new ObjectId-based UniqueName; the figure passed in
        /// and any Slot children keep their names.
        /// </summary>
        private void Reset(IFigure f)
        {
            if (f.Tag != null)
                f.Tag = f.Tag.ToString();

            ICompoundFigure cf = f as ICompoundFigure;
            if (cf != null && cf.Figures != null)
            {
                foreach (IFigure cld in cf.Figures)
                {
					if(cld.Tag == null || !cld.Tag.ToString().Equals("Slot"))
					{
						cld.UniqueName = ObjectId.GenerateNewId().ToString();
					}

                    Reset(cld);
                }
            }
        }
        #endregion private method
    }
}
