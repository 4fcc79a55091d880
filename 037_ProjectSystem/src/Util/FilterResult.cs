/*
 * Kinds of selection a filter reports: none, original geometry, off-page, or single or mixed
 * circuit, Mfg or symbol objects.
 */
using System.Windows.Forms;

namespace ProjectSystem.Util
{
    internal enum FilterResult
    {
        HasNoSelection,
        ContainsOriginalGeometry,
        OffPageObject,
        SingleCircuitObject,
        MixedCircuitObject,
        SingleMfgObject,
        MixedMfgObject,
        SingleSymbolObject,
        MixedSymbolObject,
    }
}
