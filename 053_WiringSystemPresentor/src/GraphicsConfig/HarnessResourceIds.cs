/*
 * Holds six constant string IDs named for pens; since they are const, their values are compiled
 * into callers, so changing one means rebuilding those callers.
 */
namespace WiringSystem.Presentor.GraphicsConfig
{
    public static class HarnessResourceIDs
    {
        public const string ControllerPen = "HarnessControllerID";
        public const string ToolPen = "HarnessCreationToolID";
        public const string GuidePen = "HarnessGuidePenID";
        public const string GuideBlackPen = "HarnessGuideBlackPenID";
        public const string TextSelectionPen = "HarnessTextSelectionPenID";
        public const string BlockPen = "HarnessBlockPenID";
    }
}
