using CircuitDesignPresentor.DesignRuleCheck.Check;
// using CircuitDesignPresentor.DesignRuleCheck.Document; (no file declares this namespace)

namespace CircuitDesignPresentor.DesignRuleCheck.Add
{
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Report;

    public abstract class Adder
    {
        protected DrcDocument _doc;

        public Adder(DrcDocument doc)
        {
            _doc = doc;
        }
        
        public abstract void Add(DrcResult dr);        
    }

    /// <summary>
    /// Registers the connectivity checker on the result, so it runs together with the other
    /// checkers.
    /// </summary>
#if DUPLICATE_COPY // ConnectivityAdder builds from 010_CircuitDesignPresentor/src/DesignRuleCheck/Add/ConnectivityAdder.cs
    public class ConnectivityAdder : Adder
    {
        public ConnectivityAdder(DrcDocument doc) : base(doc) { }

        public override void Add(DrcResult dr)
        {
            var cnty = new ConnectivityChecker(_doc, DrcResultType.CONNECTIVITY);
            dr.Checkers.Add(cnty);
        }
    }
#endif
}
