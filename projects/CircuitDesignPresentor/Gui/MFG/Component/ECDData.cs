// Written from their caller (051 Gui/MFG/Component/FrmECDTable) because no file of the tree held
// them: the rows of the ECD (electrical connection data) verification list and of the ECD help
// list. The window shows each list in a grid, one column per property, so the properties are the
// columns: a verification row holds the list it concerns (title), the wire or connector name, what
// is wrong and the detail, as the caller's comments name them ("제목, 파일명, 오류사항, 상세").
namespace CircuitDesignPresentor.Gui.MFG.Component
{
    /// <summary>One problem found by the ECD verification.</summary>
    public class ECDVerificationData
    {
        public ECDVerificationData(string title, string name, string error, string detail)
        {
            Title = title;
            Name = name;
            Error = error;
            Detail = detail;
        }

        public string Title { get; set; }
        public string Name { get; set; }
        public string Error { get; set; }
        public string Detail { get; set; }
    }

    /// <summary>One line of the ECD help: a column of the wire, connector or part-number list.</summary>
    public class ECDHelpData
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Expression { get; set; }
        public string ExpressionExample { get; set; }
        public string Required { get; set; }
    }
}
