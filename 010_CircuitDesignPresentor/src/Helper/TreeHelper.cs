/*
 * Helpers for an entity operation's newly created models. The first overload sorts an
 * EntityOperationInfo's created models into a container entity and child pins. The second overload
 * only checks that the design, operation, parent and child list are all present.
 */
using System.Collections.Generic;
using System.Windows.Forms;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
namespace CircuitDesignPresentor.Helper
{
    public static class TreeHelper
    {
        public static bool AddNodeActionInPCR(ICircuitDesign design, EntityOperationInfo eoi, bool inline = false)
        {
            // The result is false only when eoi is null. Any non-null operation returns true.
            if (eoi == null) return false;

            EntityPack toParent = null;
            List<EntityPack> childs = new List<EntityPack>();

            foreach (ICircuitEntity enty in eoi.CreateModels)
            {
                EntityPack pack = enty as EntityPack;

                if (pack == null)
                    continue;

                // toParent ends up as the last container-type entity in CreateModels order. Pins
                // are collected into childs, and other types and non-EntityPack models are passed
                // over.
                switch (EntityPack.GetRealType(pack))
                {
                    case EntityType.Connector:
                    case EntityType.Harness:
                    case EntityType.Block:
                    case EntityType.DefaultFigures:
                    case EntityType.StandardJunction:
                    case EntityType.SeledJunction:
                        {
                            toParent = pack;
                            continue;
                        }
                    case EntityType.Pin:
                        {
                            childs.Add(pack);
                            continue;
                        }
                };
            }

            return true;
        }
        public static bool AddNodeActionInPCR(ICircuitDesign design, EntityOperationInfo eoi, EntityPack parent, List<EntityPack> childs, bool inline = false)
        {
            // Each argument is checked in turn, and the first null one returns false.
            if (design == null) return false;
            if (eoi == null) return false;
            if (parent == null) return false;
            if (childs == null) return false;

            return true;
        }
    }
}
