/*
 * Bundles what an assignment addition needs: owner Id, assignment model, its figure, a rotation
 * angle and a free tag. The default constructor sets OwnerId to an empty string, which EtcCreation
 * treats as having no owner.
 */
using ZenbeNex;
using Lemonade.Mathmatics;
using WiringSystem.Model;

namespace WiringSystem.Presentor.CompositeAction
{
    public class PartAdditionInfo
    {
        public PartAdditionInfo()
        {
            OwnerId = "";
        }

        public PartAdditionInfo(string ownerId, BaseItem assignment, IFigure figure)
        {
            OwnerId = ownerId;
            AssignmentItem = assignment;
            AssignmentFigure = figure;
        }

        public string OwnerId { get; set; }
        public BaseItem AssignmentItem { get; set; }
        public IFigure AssignmentFigure { get; set; }

        public double RotationAngle { get; set; }
        public object Tag { get; set; }
    }
}
