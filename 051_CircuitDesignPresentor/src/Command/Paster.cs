using Lemonade;
using ZenbeNex;
using Lemonade.Geometry.D2;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.QuerySpace;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Command
{
}
