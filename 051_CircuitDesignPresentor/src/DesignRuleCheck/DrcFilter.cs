/*
 * Turns the keys of a check map into a populated DrcResult for one document. Filter starts from an
 * empty DrcResult and, for each key, creates the matching adder on the stored document and lets it
 * add to that same result. Keys with no case are skipped, the string lists in the map are not read
 * here, and an empty map gives an empty result.
 */
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Add;
using System.Collections.Generic;

namespace CircuitDesignPresentor.DesignRuleCheck
{
    public class DrcFilter
    {
        private DrcDocument _doc;

        public DrcFilter(DrcDocument doc)
        {
            _doc = doc;
        }


        public DrcResult Filter(Dictionary<DrcResultType, List<string>> checkMap)
        {
            DrcResult drcResult = new DrcResult();

            // Adders run in the dictionary's enumeration order, and each category runs at most
            // once because keys are unique.
            foreach (DrcResultType drcType in checkMap.Keys)
            {
                switch (drcType)
                {
                    case DrcResultType.Connectivity:
                        ConnectivityAdder ctvAdder = new ConnectivityAdder(_doc);
                        ctvAdder.Add(drcResult);
                        break;
                    case DrcResultType.Consistency:
                        ConsistencyAdder cstAdder = new ConsistencyAdder(_doc);
                        cstAdder.Add(drcResult);
                        break;
                    case DrcResultType.Naming:
                        NamingAdder namingAdder = new NamingAdder(_doc);
                        namingAdder.Add(drcResult);
                        break;
                    case DrcResultType.Custom:
                        CustomAdder scAdder = new CustomAdder(_doc);
                        scAdder.Add(drcResult);
                        break;
                    case DrcResultType.ElectricDevice:
                        ElectricDeviceAdder edAdder = new ElectricDeviceAdder(_doc);
                        edAdder.Add(drcResult);
                        break;
                    case DrcResultType.Net:
                        NetAdder netAdder = new NetAdder(_doc);
                        netAdder.Add(drcResult);
                        break;
                    default:
                        break;
                }

            }

            return drcResult;
        }

    }
}
