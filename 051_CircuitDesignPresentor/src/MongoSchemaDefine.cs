using ZenbeNex;
using Lemonade;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.QuerySpace; (no file declares this namespace)


namespace CircuitDesignPresentor
{
}
