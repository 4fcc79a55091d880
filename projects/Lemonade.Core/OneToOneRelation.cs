// Written from its callers (053_WiringSystemPresentor): no file of the tree declares Lemonade.Core.OneToOneRelation.
using System.Collections.Generic;

namespace Lemonade.Core
{
    /// <summary>
    /// Relation of one item to one parent item, e.g. a text figure to the figure it labels,
    /// plus the ids of the annotation texts of the item.
    /// </summary>
    public class OneToOneRelation : IOneToOneRelation
    {
        private readonly List<string> m_annotationTextIds = new List<string>();

        /// <summary>Empty relation; used when a stored design is read back.</summary>
        public OneToOneRelation()
            : this(null, null, "")
        {
        }

        /// <param name="id">Id of the item the relation belongs to.</param>
        public OneToOneRelation(string id)
            : this(id, null, "")
        {
        }

        /// <param name="id">Id of the item the relation belongs to.</param>
        /// <param name="parentRelationId">Id of its parent item.</param>
        public OneToOneRelation(string id, string parentRelationId)
            : this(id, parentRelationId, "")
        {
        }

        /// <param name="id">Id of the item the relation belongs to.</param>
        /// <param name="parentRelationId">Id of its parent item.</param>
        /// <param name="description">Free text kept with the relation (callers pass "").</param>
        public OneToOneRelation(string id, string parentRelationId, string description)
        {
            Id = id;
            ParentRelationId = parentRelationId;
            Description = description;
        }

        /// <summary>
        /// Copy of another relation: same item, parent and annotation texts, with its own
        /// annotation id list.
        /// </summary>
        public OneToOneRelation(IOneToOneRelation source)
            : this(source.Id, source.ParentRelationId, "")
        {
            OneToOneRelation sourceRelation = source as OneToOneRelation;
            if (sourceRelation != null)
            {
                Description = sourceRelation.Description;
            }

            AddAnnotations(source.AnnotationTextIds);
        }

        public string Id { get; set; }

        public string ParentRelationId { get; set; }

        /// <summary>Free text given to the constructor.</summary>
        public string Description { get; set; }

        public IList<string> AnnotationTextIds
        {
            get { return m_annotationTextIds; }
        }

        public void AddAnnotation(string annotationTextId)
        {
            if (annotationTextId != null && !m_annotationTextIds.Contains(annotationTextId))
            {
                m_annotationTextIds.Add(annotationTextId);
            }
        }

        public void AddAnnotations(IEnumerable<string> annotationTextIds)
        {
            if (annotationTextIds == null)
            {
                return;
            }

            // Copied first, so passing this relation's own AnnotationTextIds is safe.
            foreach (string annotationTextId in new List<string>(annotationTextIds))
            {
                AddAnnotation(annotationTextId);
            }
        }

        /// <summary>
        /// Returns a new relation for the same item and annotation texts under another parent;
        /// this relation is left unchanged.
        /// </summary>
        public OneToOneRelation ChangeParentId(string parentRelationId)
        {
            OneToOneRelation relation = new OneToOneRelation(this);
            relation.ParentRelationId = parentRelationId;
            return relation;
        }
    }
}
