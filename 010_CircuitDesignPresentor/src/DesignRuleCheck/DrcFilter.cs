/*
 * Builds a design rule check result from a map of requested result types. Filter walks the map's
 * keys and, for each type, creates the matching adder over the document passed to the constructor.
 * That adder appends its checker to the one DrcResult that Filter returns. Only the keys are read;
 * the string lists stored as values are not used here.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Add;
using CircuitDesignPresentor.DesignRuleCheck.Check;
using CircuitDesignPresentor.Helper;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Utility.Results; (no file declares this namespace)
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

        /// <summary>
        /// A key with no case below is skipped. An empty map, or one holding only unmatched types,
        /// returns a result to which this method added no checkers.
        /// </summary>
        public DrcResult Filter(Dictionary<DrcResultType, List<string>> checkMap)
        {
            DrcResult result = new DrcResult();

            foreach (DrcResultType type in checkMap.Keys)
            {
                // Each case creates a fresh adder. Dictionary keys are unique, so each listed type
                // contributes one checker, in the map's key enumeration order.
                switch (type)
                {
                    case DrcResultType.Connectivity:
                        {
                            ConnectivityAdder adder = new ConnectivityAdder(_doc);
                            adder.Add(result);
                        }
                        break;

                    case DrcResultType.Consistency:
                        {
                            ConsistencyAdder adder = new ConsistencyAdder(_doc);
                            adder.Add(result);
                        }
                        break;

                    case DrcResultType.Naming:
                        {
                            NamingAdder adder = new NamingAdder(_doc);
                            adder.Add(result);
                        }
                        break;

                    case DrcResultType.Custom:
                        {
                            CustomAdder adder = new CustomAdder(_doc);
                            adder.Add(result);
                        }
                        break;

                    case DrcResultType.ElectricDevice:
                        {
                            ElectricDeviceAdder adder = new ElectricDeviceAdder(_doc);
                            adder.Add(result);
                        }
                        break;

                    case DrcResultType.Net:
                        {
                            NetAdder adder = new NetAdder(_doc);
                            adder.Add(result);
                        }
                        break;
                }
            }


            return result;
        }
    }
}
