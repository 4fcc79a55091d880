/*
 * Declares two enums: the kind of Excel data handled, Request or ETC, and how a selection is
 * classified, from no selection through single or mixed circuit, Mfg and symbol objects.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Document.DiagramData;
using CircuitDesignPackage.Document.Layer;
using CircuitDesignPackage.Document.Render;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Object;
using Lemonade.Mathmatics;
using LocalizationPackage;
using NetDataPkg;
// using Lemonade.Geometry; (no file declares this namespace)

namespace ProjectSystem.Util
{
	public enum IOExcelDataType
	{
		Request, ETC
	}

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
		MixedSymbolObject
	}

}
