/*
 * Reads and rewrites a wire's slash-separated Dummy field, whose slots hold attribute values, and
 * uses those slots to compose wire names and unique multicore names. Wire name composition gathers
 * six values in a fixed order, each left empty unless its attribute is marked visible, and passes
 * them with a pattern to WireNameCompositionCodes.Composite. ReplaceDummyVal rewrites one slot
 * through a shared static StringBuilder. AddMulticoreDummies derives a name from slot 4 of several
 * entities, and PinFollowTextUpdator collects the reposition actions for a pin's texts.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Entity.MultiCore; (no file declares this namespace)
using CircuitDesignPackage.Manager;
// using CircuitDesignPackage.Queries; (no file declares this namespace)
using CircuitDesignPackage.Setting;
using DevExpress.Data.Extensions;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace CircuitDesignPresentor.Create.Text
{
    public static class NameCreationUtil
    {
        public static string GetWireNameConsiderVisibleAttr(EntityPack ce, string pattern)
        {
            List<string> parseArr = new List<string>();

            WireEntity we = ce as WireEntity;

            // Anything that is not a WireEntity yields an empty name.
            if (we == null) return string.Empty;

            Debug.Assert(we.VisibleAttributes.ContainsKey("Init"));

            List<string> dummies = new List<string>();
            // The order of this list is the order passed to Composite. The index argument is the
            // Dummy slot that is read, so slots 0 to 4 hold HarnessCode, CSA, Color, Option and
            // Material. An index of -1 takes the wire's Name property instead.
            dummies.Add(DummyAttrVal(we, "Name", -1));
            dummies.Add(DummyAttrVal(we, "Material", 4));
            dummies.Add(DummyAttrVal(we, "Color", 2));
            dummies.Add(DummyAttrVal(we, "CSA", 1));
            dummies.Add(DummyAttrVal(we, "Option", 3));
            dummies.Add(DummyAttrVal(we, "HarnessCode", 0));

            string wireName = WireNameCompositionCodes.Composite(pattern, dummies);

            return wireName;
        }

        public static bool ReplaceDummyVal(WireEntity we, string propName, int idx)
        {
            string dv = we.Dummy;
            char sep = '/';
            string[] arr = dv.Split(sep);
            // Only a Dummy with exactly six slots is rewritten; otherwise false is returned and
            // Dummy is left unchanged. idx must be 0 to 5, and propName is the text stored in that
            // slot. For example, "A/B/C/D/E/F" with "X" at index 2 becomes "A/B/X/D/E/F".
            if (arr == null || arr.Length != 6) return false;
            arr[idx] = propName;
            int count = arr.Length;
            int count_minus_one = count - 1;
            // _sb is static and is cleared here before each rebuild.
            _sb.Clear();
            for (int i = 0; i < count; i++)
            {
                _sb.Append(arr[i]);
                if (i < count_minus_one) _sb.Append("/");
            }
            we.Dummy = _sb.ToString();
            return true;
        }

        private static string DummyAttrVal(WireEntity we, string propName, int idx)
        {
            string val = "";
            if (we.VisibleAttributes.ContainsKey(propName))
            {
                // A missing or non-visible attribute gives an empty string, so the value still
                // holds its place in the list.
                if (we.VisibleAttributes[propName] == (int)Visible.Visible)
                {
                    if (idx < 0) val = we.Name;
                    else val = ParseDummyAttrVal(we.Dummy, propName, idx);
                }
            }
            return val;
        }

        private static string ParseDummyAttrVal(string dummy, string propName, int idx)
        {
            char sep = '/';
            // An index out of range and an empty segment both return an empty string.
            if (dummy.Split(sep).IsValidIndex<string>(idx))
            {
                string val = dummy.Split(sep)[idx];
                if (!string.IsNullOrEmpty(val)) return val;
            }
            return string.Empty;
        }

        private static void AddWireDummies(List<string> dummies, WireEntity we, string propName, int idx)
        {
            char sep = '/';
            int init_state = we.VisibleAttributes["Init"];
            // With Init at 0, only visible attributes contribute; any other Init state adds the
            // slot regardless of visibility. Empty slots are skipped, so positions in the list are
            // not fixed.
            if (init_state == 0)
            {
                if (we.VisibleAttributes.ContainsKey(propName))
                {
                    if (we.VisibleAttributes[propName] == (int)Visible.Visible &&
                        we.Dummy.Split(sep).IsValidIndex<string>(idx))
                    {
                        string val = we.Dummy.Split(sep)[idx];
                        if (!string.IsNullOrEmpty(val)) dummies.Add(val);
                    }

                }
            }
            else
            {
                if (we.Dummy.Split(sep).IsValidIndex<string>(idx))
                {
                    string val = we.Dummy.Split(sep)[idx];
                    if (!string.IsNullOrEmpty(val)) dummies.Add(val);
                }
            }
        }

        public static string AddMulticoreDummies(ObjectCreationManager ocmDB, ObjectCreationManager ocmMemory,
            int mainType, string appId, string mcName, List<EntityPack> wireEntities, EntityType subType)
        {
            Dictionary<string, string> wireIdToDummies = new Dictionary<string, string>();
            string new_mc_name = "";

            ObjectCreationInfo ciDB = ocmDB.CreationInfo(mainType);
            ObjectCreationInfo ciMemory = ocmMemory.CreationInfo(mainType);

            // Slot 4 of each entity's Dummy is collected per Id. Null entities and empty slots are
            // skipped, and the first entry for a repeated Id wins.
            foreach (EntityPack ce in wireEntities)
            {
                if (ce == null) continue;
                string[] dummies = ce.Dummy.Split('/');
                string product_name = dummies.IsValidIndex<string>(4) ? dummies[4] : string.Empty;
                if (string.IsNullOrEmpty(product_name))
                {
                    continue;
                }
                if (wireIdToDummies.ContainsKey(ce.Id))
                {
                    continue;
                }
                wireIdToDummies.Add(ce.Id, product_name);
            }

            string head = "";
            if (wireIdToDummies.Count > 0)
            {
                List<string> orderedDummies = wireIdToDummies.Values.Distinct().ToList();
                // A single distinct value builds the name. For the value "AVS", WiringBranch gives
                // head "AVS_BS_" and name "AVS_BS_1", MarkTube gives "AVST_" and "AVST_1", and any
                // other type gives "AVS_" and "AVS_1". With several distinct values, head stays
                // empty and the caller's mcName is kept.
                if (orderedDummies.Count() == 1)
                {
                    string suffix = "";
                    string end = "1";
                    if (subType == EntityType.WiringBranch)
                    {
                        suffix = "_BS_";
                        head = orderedDummies.First() + suffix;
                    }
                    else if (subType == EntityType.MarkTube)
                    {
                        suffix = "T_";
                        head = orderedDummies.First() + suffix;
                    }
                    else
                    {
                        suffix = "_";
                        head = orderedDummies.First() + suffix;
                    }
                    suffix += end;
                    mcName = orderedDummies.First() + suffix;
                }

                // A taken name is replaced by counting up from head + 1 until neither the database
                // map nor the memory map contains it. For example, if AVS_BS_1 and AVS_BS_2 exist,
                // AVS_BS_3 is returned. With an empty head, a taken mcName is returned as it is.
                if (ciDB.NameToEntityInfoMap.ContainsKey(mcName) ||
                    ciMemory.NameToEntityInfoMap.ContainsKey(mcName))
                {
                    int idx = 0;
                    if (!string.IsNullOrEmpty(head))
                    {
                        do
                        {
                            idx += 1;
                            new_mc_name = head + idx;
                        }
                        while (ciMemory.NameToEntityInfoMap.ContainsKey(new_mc_name) ||
                            ciDB.NameToEntityInfoMap.ContainsKey(new_mc_name));
                        return new_mc_name;
                    }
                }
            }

            return mcName;
        }

        public static List<AbstractAction> PinFollowTextUpdator(ICircuitDesign design, SchmConn pinSchm, IRectangle2D pinBoundary, Direction figDirect)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            // A missing pin connection or boundary returns an empty list. Otherwise the pin text
            // actions come first, followed by the Plate text actions.
            if (pinSchm == null || pinBoundary == null) return actions;

            PinTextCreator ptc = new PinTextCreator(design, pinSchm, pinBoundary, figDirect);
            actions.AddRange(ptc.UpdateRepositionActions());

            PlateTextCreator ptlc = new PlateTextCreator(design, pinSchm, pinBoundary, figDirect);
            actions.AddRange(ptlc.UpdateRepositionActions("Plate"));

            return actions;
        }

        private static StringBuilder _sb = new StringBuilder();
    }
}
