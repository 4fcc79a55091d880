/*
 * Registers the mapped pin numbers of a parent's pin children with the project's pin managers, and
 * queues an AddShareUsedPinNumber action for each parent that has any. AddShareUsedPinNumbers
 * works on one parent and its existing manager. BatchAddShareUsedPinNumbers builds fresh managers
 * for all parents of a paste result and hands them to the project in a single update.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using Lemonade;

namespace CircuitDesignPresentor.Create
{
    static class SharedConvertUtil
    {
        public static void AddShareUsedPinNumbers(ICircuitDesign design, EntityPack parent,
                                                  IEnumerable<EntityPack> childs,
                                                  List<AbstractAction> actions)
        {
            PinManager mgr = design.Project.FindPinManager(parent.Id, true);
            List<int> pinNumbers = new List<int>();
            foreach (EntityPack child in childs)
            {
                PinEntity pin = child as PinEntity;
                if (pin == null) continue;
                // Only pins with MappedNumber set contribute; non-pin children and unmapped pins
                // are skipped.
                if (!pin.MappedNumber) continue;
                mgr.AddPinNumber(pin.Number);
                pinNumbers.Add(pin.Number);
            }
            // The manager is written back even when no number was added; only the action depends
            // on the count.
            design.Project.UpdatePinManagers(new List<PinManager>() { mgr });
            if (pinNumbers.Count == 0) return;
            actions.Add(new AddShareUsedPinNumber(design, parent.Id, pinNumbers));
        }
        public static bool BatchAddShareUsedPinNumbers(ICircuitDesign design, PasterFilterResult pfr, List<AbstractAction> actions)
        {
            Dictionary<string, Pair<EntityPack, List<EntityPack>>>.ValueCollection vc
                                = pfr.ParentAndChilds.Values;
            List<PinManager> mgrs = new List<PinManager>();
            foreach (Pair<EntityPack, List<EntityPack>> pair in vc)
            {
                EntityPack parent = pair.FirstItem;
                List<EntityPack> childs = pair.SecondItem;
                int numOfCreatePin = pfr.NumOfOldPinCreates(parent.Id);
                // Each parent gets a new manager seeded with the number of old pins the paste
                // result reports as created, instead of the project's existing manager.
                PinManager mgr = new PinManager(parent.Id) { NumOfPinCreated = numOfCreatePin };
                List<int> pinNumbers = new List<int>();
                foreach (EntityPack child in childs)
                {
                    PinEntity pin = child as PinEntity;
                    if (pin == null) continue;
                    if (!pin.MappedNumber) continue;
                    mgr.AddPinNumber(pin.Number);
                    pinNumbers.Add(pin.Number);
                }
                mgrs.Add(mgr);
                if (pinNumbers.Count == 0) continue;
                actions.Add(new AddShareUsedPinNumber(design, parent.Id, pinNumbers));
                
            }
            // All managers go to the project in one update after the loop, and that update's
            // result is returned.
            bool result = design.Project.UpdatePinManagers(mgrs);
            return result;
        }
    }
}
