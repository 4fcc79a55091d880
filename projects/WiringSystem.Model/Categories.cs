// Written from its callers (the constructors of Approval, Creation, InstallationInstruction, Instruction, Unit,
// WireColor, SpecialWireAssignment, StripSplitJointAssignment, WireAssignment and WireProtectionAssignment in
// 044_WiringSystemModel): no file of the tree held it.
namespace WiringSystem.Model
{
    /// <summary>
    /// The stored Category numbers of the items whose constructors name them by this short form.
    /// Each value is the number of the matching ItemCategory member (for assignments, the
    /// "...Assignment" member), so items stay readable through ItemCategoryConverter.
    /// </summary>
    public static class Categories
    {
        public const int Approval = (int)ItemCategory.Approval;
        public const int Creation = (int)ItemCategory.Creation;
        public const int ProcessingInstruction = (int)ItemCategory.ProcessingInstruction;
        public const int InstallationInstruction = (int)ItemCategory.InstallationInstruction;
        public const int Unit = (int)ItemCategory.Unit;
        public const int WireColor = (int)ItemCategory.WireColor;

        public const int Wire = (int)ItemCategory.WireAssignment;
        public const int SpecialWire = (int)ItemCategory.SpecialWireAssignment;
        public const int WireProtection = (int)ItemCategory.WireProtectionAssignment;
        public const int StripSplitJoint = (int)ItemCategory.StripSplitJointAssignment;
    }
}
