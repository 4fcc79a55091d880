/*
 * Recreates a part symbol on a segment whose line changed, keeping the part at the same relative
 * position. The old part's pivot is measured from the old line's start as a fraction of the old
 * length, and that fraction is mapped onto the new line. The symbol creator builds the new figure
 * there, sized by the sheet grid step and turned to the text angle of the new line. GetRotateInfo
 * repeats the same placement and angle without creating a figure.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Presentor.Viewer; (no file declares this namespace)
using Lemonade;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Helper
{
    public class SegmentOnPartFigureCreator : ICreator<IFigure>
    {
        private readonly IHarnessDesign m_design;
        private readonly ILineSegment m_oldLs;
        private readonly ILineSegment m_newLs;
        private readonly CompoundFigure m_oldPartFigure;
        private readonly ISymbolCreator m_symbolCreator;
        public SegmentOnPartFigureCreator(IHarnessDesign design, ILineSegment oldLs, ILineSegment newLs, CompoundFigure oldPartFigure,
                                           ISymbolCreator symCreator)
        {
            m_design = design;
            m_oldLs = oldLs;
            m_newLs = newLs;
            m_oldPartFigure = oldPartFigure;
            m_symbolCreator = symCreator;
        }

        public IFigure Create()
        {
            // Without a symbol creator nothing is built, and RotateAngle keeps its previous value.
            if (m_symbolCreator == null)
                return null;

            var pivot = new PointD(m_oldPartFigure.PivotX, m_oldPartFigure.PivotY);
            var oldLength = m_oldLs.Length;
            // This is the straight-line distance from the old start to the pivot. Example: a
            // distance of 25 on a line of length 100 gives a ratio of 0.25, which is then passed
            // to GetPointOnLineSegment on the new line.
            var distance = GeometryUtil.GetDistance(m_oldLs.X1, m_oldLs.Y1, pivot.X, pivot.Y);
            var ratio = distance / oldLength;
            var point = GeometryUtil.GetPointOnLineSegment(m_newLs, ratio);
            var dim = new PointD(m_design.SheetInformation.GridStepX, m_design.SheetInformation.GridStepY);

            m_symbolCreator.CreationInfo = new SymbolCreationInfo(point, dim);
            var partFigure = m_symbolCreator.Create();

            RotateAngle = SegmentOnTextCreator.GetTextRotationAngleOnSegment(m_newLs.X1, m_newLs.Y1, m_newLs.X2, m_newLs.Y2);
            // A rotation is applied only for a positive angle.
            return RotateAngle > 0 ? partFigure.RotateAt(RotateAngle, point) : partFigure;
        }

        public Pair<PointD, double> GetRotateInfo()
        {
            var info = new Pair<PointD, double>();
            var pivot = new PointD(m_oldPartFigure.PivotX, m_oldPartFigure.PivotY);
            var oldLength = m_oldLs.Length;
            var distance = GeometryUtil.GetDistance(m_oldLs.X1, m_oldLs.Y1, pivot.X, pivot.Y);
            var ratio = distance / oldLength;
            info.FirstItem = GeometryUtil.GetPointOnLineSegment(m_newLs, ratio);
            info.SecondItem = SegmentOnTextCreator.GetTextRotationAngleOnSegment(m_newLs.X1, m_newLs.Y1, m_newLs.X2, m_newLs.Y2);
            return info;
        }

        public ISymbolCreator SymbolCreator { get { return m_symbolCreator; } }
        /// <summary>
        /// Set only by Create; it reads 0 until Create has run.
        /// </summary>
        public double RotateAngle { get; private set; }
    }
}
