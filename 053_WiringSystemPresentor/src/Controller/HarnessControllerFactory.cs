/*
 * Builds the controller that handles interaction with a figure, choosing its type from the
 * figure's integer category and caching it by the figure's unique name. Create returns a cached
 * controller after calling Update on it, or builds, updates and stores a new one.
 * RemoveControllerInCache drops one entry and Clear drops all of them, so the next Create builds
 * afresh. GetFigureController tests categories in a fixed order, consulting two lookup sets and
 * the design's category string, and falls back to NullFigureController, so it never returns null.
 */
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using WiringSystem.Presentor.Model; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Properties;
using Lemonade;
// using WiringSystem.Model.PartConfigDefinitions; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
// using Lemonade.Relation; (no file declares this namespace)

namespace WiringSystem.Presentor.Controller
{
    /// <summary>
    /// Factory for creating figure controllers.
    /// </summary>
    public class HarnessControllerFactory : IFigureControllerFactory
    {
        /// <summary>
        /// Design that supplies the view, figure container, selection service and design category
        /// whenever a controller is built.
        /// </summary>
        private readonly IHarnessDesign m_design;
        private IFigureContainer m_figureContainer;
        /// <summary>
        /// Controller cache keyed by figure unique name. A figure whose category changes keeps its
        /// old controller until its entry is removed.
        /// </summary>
        private readonly IDictionary<string, IFigureController> m_dicFigureController;
        /// <summary>
        /// Used as a set: only the keys are consulted, never the 0 values. Codes listed here get a
        /// PlacementPartController unless an earlier branch matches first.
        /// </summary>
        private readonly IDictionary<int, int> m_dicPlacementPartControllerCatg;
        /// <summary>
        /// Also used as a set, holding annotation category codes whose figures get a
        /// TextAnnotaionController.
        /// </summary>
        private readonly IDictionary<int, int> m_dicAnnotationControllerCatg;
        public HarnessControllerFactory(IHarnessDesign design)
        {
            // The category sets are fixed at construction. Adding a code to either one changes
            // which controller its figures get, subject to the branch order in
            // GetFigureController.
            this.m_design = design;
            this.m_dicFigureController = new Dictionary<string, IFigureController>();
            m_dicPlacementPartControllerCatg = new Dictionary<int, int>();
            m_dicPlacementPartControllerCatg.Add(-9998, 0);
            m_dicPlacementPartControllerCatg.Add(-9990, 0);
            m_dicPlacementPartControllerCatg.Add(-9997, 0);
            m_dicPlacementPartControllerCatg.Add(-9983, 0);
            m_dicPlacementPartControllerCatg.Add(-9984, 0);
            m_dicPlacementPartControllerCatg.Add(-9989, 0);
            m_dicPlacementPartControllerCatg.Add(-9980, 0);
            m_dicPlacementPartControllerCatg.Add(-9978, 0);
            m_dicPlacementPartControllerCatg.Add(-9974, 0);
            m_dicPlacementPartControllerCatg.Add(-9973, 0);
            m_dicPlacementPartControllerCatg.Add(-9971, 0);
            m_dicPlacementPartControllerCatg.Add(-9970, 0);
            m_dicPlacementPartControllerCatg.Add(-9969, 0);
            m_dicPlacementPartControllerCatg.Add(-9964, 0);
            m_dicPlacementPartControllerCatg.Add(-9962, 0);
            m_dicPlacementPartControllerCatg.Add(-9985, 0);
            m_dicPlacementPartControllerCatg.Add(-9979, 0);
            m_dicPlacementPartControllerCatg.Add(-9996, 0);
            m_dicAnnotationControllerCatg = new Dictionary<int, int>();
            m_dicAnnotationControllerCatg.Add((int)AnnotationCategory.ComponentNote, 0);
            m_dicAnnotationControllerCatg.Add((int)AnnotationCategory.LeadNote, 0);
            m_dicAnnotationControllerCatg.Add((int)AnnotationCategory.Cad, 0);
            m_dicAnnotationControllerCatg.Add((int)AnnotationCategory.DimAligned, 0);
            m_dicAnnotationControllerCatg.Add((int)AnnotationCategory.BogePoint, 0);
        }
        #region IFigureControllerFactory Members

        public IFigureController Create(IFigure figure)
        {
            // Cache hit: the stored controller is refreshed with Update and reused, so each unique
            // name has at most one controller.
            if (m_dicFigureController.ContainsKey(figure.UniqueName))
            {
                IFigureController tempFigureController =
                m_dicFigureController[figure.UniqueName];
                tempFigureController.Update();
                return tempFigureController;
            }

            IFigureController controller = GetFigureController(figure);
            controller.Update();
            System.Diagnostics.Debug.Assert(controller != null);

            // Add cannot collide, because the key was checked as absent above.
            m_dicFigureController.Add(figure.UniqueName, controller);
            return controller;
        }

        /// <summary>
        /// Returns whether an entry was removed; a later Create for that id builds a fresh
        /// controller.
        /// </summary>
        public bool RemoveControllerInCache(string figureId)
        {
            if (m_dicFigureController.ContainsKey(figureId))
            {
                m_dicFigureController.Remove(figureId);
                return true;
            }
            return false;
        }

        public IFigureContainer FigureContainer
        {
            set { m_figureContainer = value; }
        }

        #endregion
        public void Clear()
        {
            m_dicFigureController.Clear();
        }
        private IFigureController GetFigureController(IFigure figure)
        {
            // The branches below run top to bottom and the first match wins, so reordering them
            // can change which controller a category gets.
            int figureCategory = figure.Category;
            IView view = m_design.Presentor.View;
            IFigureContainer figureContainer = m_design.Presentor.FigureContainer;
            ISelectionService selectionService = m_design.Presentor.SelectionService;

            // TableSegment and DimLine both get a SegmentFigureController.
            if (figureCategory == (int)FigureCategory.TableSegment)
            {
                return new SegmentFigureController(view, figureContainer, selectionService, figure);
            }
            else if (figureCategory == (int)FigureCategory.DimLine)
            {
                return new SegmentFigureController(view, figureContainer, selectionService, figure);
            }
            else if (figureCategory == (int)FigureCategory.TableRectangle ||
                figureCategory == (int)FigureCategory.FcnBlockRectangle)
            {
                return new RectFigureController(view, figureContainer, selectionService, figure);
            }
            else if (figureCategory == (int)FigureCategory.TableCircle ||
               figureCategory == (int)FigureCategory.FillCircle)
            {
                return new CircleFigureController(view, figureContainer, selectionService, figure);
            }
            else if (figureCategory == (int)FigureCategory.TablePolygon ||
                figureCategory == (int)FigureCategory.HichartStrip ||
                figureCategory == (int)FigureCategory.HatchesPolyline)
            {
                return new PolylineFigureController(view, figureContainer, selectionService, figure);
            }
            else if (figureCategory == (int)FigureCategory.TableArc)
            {
                return new ArcFigureController(view, figureContainer, selectionService, figure);
            }
            else if (figureCategory == (int)FigureCategory.TableText)
            {
                return new TextFigureController(view, figureContainer, selectionService, figure);
            }
            else if (figureCategory == (int)FigureCategory.TableSpline)
            {
                return new SplineFigureController(view, figureContainer, selectionService, figure);
            }
            else if (figureCategory == (int)FigureCategory.FCB)
            {
                return new CircuitBlockController(m_design, figure);
            }
            else if (figureCategory == (int)FigureCategory.TableEclipse)
            {
                return new EllipseFigureController(view, figureContainer, selectionService, figure);
            }
            else if (figureCategory == (int)FigureCategory.TableRasterImage)
            {
                return new ImageFigureController(view, figureContainer, selectionService, figure);
            }
            else if (figureCategory == 1027) //NodeController
            {
                // Node and segment categories take the FBD variants when the design's category
                // string equals the name of DesignCategory.FBD.
                if (m_design.Category == DesignCategory.FBD.ToString())
                {
                    return new FBDNodeController(m_design, figure);
                }
                else
                {
                    return new NodeController(m_design, figure);
                }
            }
            else if (figureCategory == 1030) //SegmentController
            {
                if (m_design.Category == DesignCategory.FBD.ToString())
                {
                    return new FBDSegmentController(m_design, figure);
                }
                else
                {
                    // For non-FBD segments, a figure that implements ILineSegment gets a
                    // SegmentController; any other figure gets a MultiSegmentController.
                    ILineSegment ls = figure as ILineSegment;
                    if (ls != null)
                        return new SegmentController(m_design, figure);
                    else
                        return new MultiSegmentController(m_design, figure);
                }
            }
            else if (figureCategory == -9990)
            {
                // -9990 is also in the placement set, but this earlier branch matches first, so
                // that code gets a JointBlockController.
                return new JointBlockController(m_design, figure);
            }
            else if (figureCategory == (int)FigureCategory.JumpWire)
                return new TableController(m_design, figure);
            else if (m_dicPlacementPartControllerCatg.ContainsKey(figureCategory))
                return new PlacementPartController(m_design, figure);
            else if (m_dicAnnotationControllerCatg.ContainsKey(figureCategory))
                return new TextAnnotaionController(m_design, figure);
            else
            {
                //FBD设计的线束不需要多分割位置件（典型Controller-MultiSegmentLocationPartController）
                if (m_design.Category != DesignCategory.FBD.ToString())
                {
                    // Only non-FBD designs reach this list. Codes -9985 and -9979 are also in the
                    // placement set, which is tested before this point, so figures with those
                    // codes get a PlacementPartController instead.
                    if (figureCategory == -9987 ||
                        figureCategory == -9985 ||
                        figureCategory == -9979 ||
                        figureCategory == -9988 ||
                        figureCategory == -9992)
                    {
                        return new MultiSegmentLocationPartController(m_design, figure);
                    }
                }


                if (figureCategory == -9989)
                    return new AssociatedPartController(m_design, figure);
                // A CompoundFigure carries the Group code (-89).
                else if (figureCategory == (int)FigureCategory.Group)
                    return new CompoundFigureController(m_design.Presentor, figure);
                else if (figureCategory == (int)FigureCategory.DimAligned)
                    return new DimAlignedController(m_design, figure);
                else
                    return new NullFigureController(view, figureContainer, selectionService, figure);
            }
        }
    }
}
