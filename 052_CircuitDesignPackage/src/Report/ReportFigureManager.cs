/*
 * Holds a map from an id to a set of drawing figures, together with link ids that tie it to a
 * design. The numbered MessagePackMember attributes mark the members for MsgPack serialization.
 * Find returns null, not an empty sequence, when the id is empty or absent, and Add never replaces
 * an existing entry.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using Lemonade;
using ZenbeNex;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Report
{
    public class ReportFigureManager
    {
        /// <summary>
        /// The member numbers identify each property in serialized data. Renumbering one makes
        /// previously serialized data map onto different properties.
        /// </summary>
        [MessagePackMember(1)]
        public string Id { get; set; }
        [MessagePackMember(2)]
        public string RelationId { get; set; }
        [MessagePackMember(3)]
        public Dictionary<string, IEnumerable<IFigure>> FigureMap { get; set; }
        [MessagePackMember(4)]
        public string ItemCode { get; set; }
        [MessagePackMember(5)]
        public string Tag { get; set; }

        public ReportFigureManager()
        {
            Id = Generator.NewId();
            RelationId = "";
            FigureMap = new Dictionary<string, IEnumerable<IFigure>>();
            ItemCode = "";
            Tag = "";
        }

        /// <summary>
        /// this() runs first so that FigureMap already exists as the target for
        /// DictionaryUtil.Copy. The Id is then overwritten with the source's Id rather than a new
        /// one.
        /// </summary>
        public ReportFigureManager(ReportFigureManager rfm)
            : this()
        {
            Id = rfm.Id;
            RelationId = rfm.RelationId;
            DictionaryUtil.Copy(rfm.FigureMap, FigureMap);
            ItemCode = rfm.ItemCode;
            Tag = rfm.Tag;
        }

        /// <summary>
        /// An empty id leaves the current Id unchanged, and a null ddb leaves RelationId and
        /// ItemCode unchanged.
        /// </summary>
        public void SetLinkIds(string id, DesignDB ddb)
        {
            if (!string.IsNullOrEmpty(id))
                Id = id;

            if (ddb != null)
            {
                this.RelationId = ddb.Id;
                ItemCode = ddb.ItemCode;
            }
        }

        public bool Contains(string id)
        {
            if (FigureMap == null || FigureMap.Count == 0)
                return false;

            // A null id reaches ContainsKey only when the map is non-empty, and Dictionary then
            // throws ArgumentNullException.
            return FigureMap.ContainsKey(id);
        }

        public IEnumerable<ZenbeNex.IFigure> Find(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;

            if (!FigureMap.ContainsKey(id))
                return null;

            IEnumerable<IFigure> figs = FigureMap[id];

            return figs;
        }

        public bool Add(string id, IEnumerable<IFigure> figures)
        {
            if (FigureMap.ContainsKey(id))
                return false;
            FigureMap.Add(id, figures);
            return true;
        }

        public bool Rmv(string id)
        {
            return FigureMap.Remove(id);
        }
    }

}
