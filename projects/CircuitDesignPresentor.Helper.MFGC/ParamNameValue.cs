// Written from its callers in 025 (ElecBodyRouteInfo) because no file of the tree held it.
namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5
{
    /// <summary>
    /// A CATIA parameter read as text: its full backslash path and its value with unit.
    /// </summary>
    public class ParamNameValue
    {
        public string name { get; set; }
        public string Value { get; set; }

        public ParamNameValue(string name, string Value)
        {
            this.name = name;
            this.Value = Value;
        }
    }
}
