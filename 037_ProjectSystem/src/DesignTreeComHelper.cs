/*
 * Finds the tree node a newly added entity belongs under. For a pin point, it asks the design for
 * the parent entity's id and takes the first tree node found for that id. Any other entity type
 * gets null.
 */
using System;
using System.Windows.Forms;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

using CommPackage;


namespace ProjectSystem
{
    public partial class DesignTreeCom : ObjectTreeCom, CircuitDesignPackage.Document.IDesignTree
    {
        protected TreeNode FindParent(EntityPack ce)
        {
            EntityType type = (EntityType)ce.Type;

            switch (type)
            {
                case EntityType.PinPoint:
                    string parentId = CircuitDesignPackage.FindQueries.ParentEntityId(_design, ce);

                    return FindTreeNodes(parentId)[0];

                default:
                    break;
            }

            return null;
        }
    }
}
