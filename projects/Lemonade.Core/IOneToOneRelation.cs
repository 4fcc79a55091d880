// Written from its callers (053_WiringSystemPresentor): no file of the tree declares Lemonade.Core.IOneToOneRelation.
using System.Collections.Generic;

namespace Lemonade.Core
{
    /// <summary>
    /// Relation of one item (Id) to one parent item (ParentRelationId), with the ids of the
    /// annotation texts that belong to the item.
    /// </summary>
    public interface IOneToOneRelation : IRelation
    {
        /// <summary>Id of the item; the key of the relation in IRelationContainer.OneToOneRelations.</summary>
        string Id { get; set; }

        /// <summary>Ids of the annotation texts attached to the item, in the order they were added.</summary>
        IList<string> AnnotationTextIds { get; }

        /// <summary>Adds one annotation text id; an id already present is not added twice.</summary>
        void AddAnnotation(string annotationTextId);

        /// <summary>Adds several annotation text ids; ids already present are skipped.</summary>
        void AddAnnotations(IEnumerable<string> annotationTextIds);
    }
}
