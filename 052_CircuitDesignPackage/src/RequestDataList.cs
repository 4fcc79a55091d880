/*
 * Collects SymbolData entries keyed by id, plus a shared EntityPack and a PinCollection list that
 * are public fields callers fill directly.
 */
using System.Collections.Generic;
using ZenbeNex;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
// using CircuitDesignPackage.Entity.Response; (no file declares this namespace)

namespace CircuitDesignPackage
{
    public class RequestDataList
    {
        private Dictionary<string, SymbolData> symbolData;
        public EntityPack sharedDeviceEnt;
        public List<PinCollection> pinCollection;

        public RequestDataList()
        {
            symbolData = new Dictionary<string, SymbolData>();
            sharedDeviceEnt = null;
            pinCollection = new List<PinCollection>();
        }

        /// <summary>
        /// Dictionary.Add throws when id is already present, so each id can be set only once.
        /// </summary>
        public void SetSymbolData(string id, BasicFigureContainer bfc, List<IFigure> figs, SymbolDocument sdc)
        {
            SymbolData sd = new SymbolData(bfc, figs, sdc);
            symbolData.Add(id, sd);
        }

        /// <summary>
        /// Returns null rather than throwing when id is unknown, so callers must check the result.
        /// </summary>
        public SymbolData GetSymbolData(string id)
        {
            if (symbolData.TryGetValue(id, out SymbolData checkSd))
            {
                return checkSd;
            }
            else
            {
                return null;
            }
        }
    }
}
