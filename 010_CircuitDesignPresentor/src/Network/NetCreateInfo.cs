/*
 * Bundles what a create operation needs: an entity, a Tables document, a create-mode NetQuery, and
 * optional relation, category and tag strings. Both constructors start the query with two empty
 * strings, and the properties store values as given.
 */
using NetDataPkg;
using NetDataAccess;
using MongoRepository;
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// Each instance gets its own create query, and every property can be
    /// replaced afterwards.
    /// </summary>
    public class NetCreateInfo
    {
        /// <summary>
        /// Every string property starts empty here, but Table and Doc stay null until they are set.
        /// </summary>
        public NetCreateInfo()
        {
            Nq = new NetQuery(Operations.Create, string.Empty, string.Empty);
            RelationId = string.Empty;
            CategoryName = string.Empty;
            Tag = string.Empty;
        }

        /// <summary>
        /// This overload leaves CategoryName and Tag null, and RelationId is empty when the
        /// argument is omitted.
        /// </summary>
        public NetCreateInfo(IEntity table, Tables doc, string relationId = "")
        {
            Nq = new NetQuery(Operations.Create, string.Empty, string.Empty);
            Doc = doc;
            Table = table;
            RelationId = relationId;
        }

        public IEntity Table
        {
            get
            { return table; }
            set
            { table = value; }
        }

        public Tables Doc
        {
            get
            { return doc; }
            set
            { doc = value; }
        }

        /// <summary>
        /// Setters do no checks, so null can be assigned to the query or to any string property.
        /// </summary>
        public NetQuery Nq
        {
            get
            { return nq; }
            set
            { nq = value; }
        }

        public string RelationId
        {
            get
            { return relationId; }
            set
            { relationId = value; }
        }

        public string CategoryName
        {
            get
            { return categoryName; }
            set
            { categoryName = value; }
        }

        public string Tag
        {
            get
            { return tag; }
            set
            { tag = value; }
        }

        IEntity table;
        Tables doc;
        NetQuery nq;
        string relationId;
        string categoryName;
        string tag;
    }
}
