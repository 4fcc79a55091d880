using Lemonade;
using ZenbeNex;
// using Lemonade.Geometry.D2; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.QuerySpace; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Command
{
}
