// Stand-in for the CATIA V5 automation interop (not CATIA): the KnowledgewareTypeLib interfaces
// (parameters, dimensions, relations, formulas) that CircuitDesignPresentor.Helper.MFGC calls,
// written from those calls. Nothing here implements them: such objects come only from a running
// CATIA session (here the stand-in session of stubs/CATIA.StandIn).
namespace KnowledgewareTypeLib
{
    using INFITF;

    /// <summary>A knowledge parameter; its name is the full backslash path.</summary>
    public interface Parameter : AnyObject
    {
        /// <summary>The value as text with its unit, e.g. "116.385mm".</summary>
        string ValueAsString();
    }

    public interface RealParam : Parameter
    {
    }

    /// <summary>A real parameter with a magnitude (e.g. LENGTH).</summary>
    public interface Dimension : RealParam
    {
        void Rename(ref string iName);
    }

    /// <summary>The parameters of a part or product; enumerating gives Parameter objects.</summary>
    public interface Parameters : Collection
    {
        /// <summary>Creates a dimension parameter of the given name and magnitude.</summary>
        Dimension CreateDimension(ref string iName, ref string iMagnitude, double iValue);
    }

    /// <summary>A relation between parameters.</summary>
    public interface Relation : AnyObject
    {
        /// <summary>The relation's body as text.</summary>
        string Value { get; }
    }

    public interface Formula : Relation
    {
    }

    /// <summary>The relations of a part; enumerating gives Relation objects.</summary>
    public interface Relations : Collection
    {
        /// <summary>Creates a formula that drives iOutputParameter with iFormulaBody.</summary>
        Formula CreateFormula(ref string iName, ref string iComment, Parameter iOutputParameter, string iFormulaBody);
    }
}
