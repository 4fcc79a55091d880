/*
 * Builds a new Segment model from the FBD layout settings for a wire. It always attaches four part
 * properties. Slot 0 gets the layout length, the option expression and the base tape, and slots 1
 * to 3 get the optional extra tapes. One segment property then repeats slot 0's length, option and
 * base tape.
 */
using ZenbeNex.Util;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// Create Segment For FBD Wire Using LayoutUIInfo
    /// </summary>
    public class CreateFBDSegmentProperty
    {
        public static Segment CreateSegement(LayoutUIInfo layoutInfo, string segmentid)
        {
            Segment segment = new Segment();

            // A null or empty id keeps whatever Id the new Segment has by default.
            if (!string.IsNullOrEmpty(segmentid))
                segment.Id = segmentid;

            // Four slots are created up front, so the fixed indexes 0 to 3 below are always valid.
            for (int i = 0; i < 4; i++)
            {
                PartProperty partProperty = new PartProperty();
                segment.PartProperties.Add(partProperty);
            }

            segment.PartProperties[0].VirtualLength = new HarnessLength(new NumericalValue(layoutInfo.LayoutLength));
            segment.PartProperties[0].OptionExpression = new OptionExpression() { Content = layoutInfo.LayoutOption };
            segment.PartProperties[0].TappingMaterial = new Material() { Name = layoutInfo.BaseTape };
            // An empty extra tape leaves that slot's TappingMaterial unset, while slot 0 gets the
            // base tape even when it is empty.
            if (!string.IsNullOrEmpty(layoutInfo.Tape1Material))
                segment.PartProperties[1].TappingMaterial = new Material() { Name = layoutInfo.Tape1Material };
            if (!string.IsNullOrEmpty(layoutInfo.Tape2Material))
                segment.PartProperties[2].TappingMaterial = new Material() { Name = layoutInfo.Tape2Material };
            if (!string.IsNullOrEmpty(layoutInfo.Tape3Material))
                segment.PartProperties[3].TappingMaterial = new Material() { Name = layoutInfo.Tape3Material };

            SegmentProperty property = new SegmentProperty();
            segment.Properties.Add(property);

            segment.Properties[0].VirtualLength = new HarnessLength(new NumericalValue(layoutInfo.LayoutLength));
            segment.Properties[0].OptionExpression = new OptionExpression() { Content = layoutInfo.LayoutOption };
            segment.Properties[0].TappingMaterial = new Material() { Name = layoutInfo.BaseTape };

            return segment;
        }
    }
}
