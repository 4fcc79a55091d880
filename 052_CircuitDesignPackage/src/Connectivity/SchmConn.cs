/*
 * Holds the schematic-side record of one connection: an entity connection id, a numeric entity
 * type, and an ordered list of glue points, each holding glue elements that pair a schematic
 * segment id with a point type. Queries walk the glue points in list order, so a glue point's
 * position is the index used for lookups, additions and removals. String-keyed maps pair attribute
 * keys with followed text and schematic ids (including the two off-page slots) and with visibility
 * flags stored as 1 or 0; a further int map is copied and merged alongside them. Copy construction
 * and Merge rebuild glue points and fill maps from another instance.
 */
namespace CircuitDesignPackage.Connectivity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using MsgPack.Serialization;
    using Schematic;
    using Entity;
    using Lemonade;
    using Document;

    public class SchmConn : Connectivity
    {
        /// <summary>
        /// Every collection starts empty but non-null, so the queries below can enumerate without
        /// null checks; VisibleAttributes starts with "Name" set to 1, the value
        /// UpdateVisibleAttributes uses for visible.
        /// </summary>
        public SchmConn()
        {
            EntityConnId = string.Empty;
            GluePoints = new List<GluePoint>();
            FollowTexts = new Dictionary<string, string>();
            FollowSchms = new Dictionary<string, string>();
            VisibleAttributes = new Dictionary<string, int>();

            VisibleAttributes.Add("Name", 1);
            FollowSymbolRevisions = new Dictionary<string, int>();
        }

        public SchmConn(string id) : this()
        {
            Id = id;
        }

        public SchmConn(string id, string entityConnId)
            : this()
        {
            this.Id = id;
            EntityConnId = entityConnId;
        }

        /// <summary>
        /// The type is taken from EntityPack.GetRealType on the given entity and stored as its
        /// integer value, the same form the EntityType overload below stores.
        /// </summary>
        public SchmConn(string id, string entityConnId, EntityPack entity)
            : this()
        {
            this.Id = id;
            EntityConnId = entityConnId;
            Type = (Int32)EntityPack.GetRealType(entity);
        }

        public SchmConn(string id, string entityConnId, EntityType type)
            : this()
        {
            this.Id = id;
            EntityConnId = entityConnId;
            Type = (Int32)type;
        }

        /// <summary>
        /// The as-cast yields null when schm is not a SchmConn, so this overload needs a SchmConn
        /// instance to copy from.
        /// </summary>
        public SchmConn(ICircuitEntity schm)
            : this(schm as SchmConn)
        {
        }

        /// <summary>
        /// Glue points and maps are rebuilt into new lists and dictionaries, so adding or removing
        /// entries on the copy leaves the source's collections unchanged; glue elements are
        /// recreated with new GlueElement(ge).
        /// </summary>
        public SchmConn(SchmConn schemCvty) : base(schemCvty)
        {
            Id                          = schemCvty.Id;
            EntityConnId                = schemCvty.EntityConnId;
            GluePoints                  = CopyGluePoints(schemCvty);
            FollowTexts                 = CopyFollowTexts(schemCvty);
            FollowSchms                 = CopyFollowSchms(schemCvty);
            VisibleAttributes           = CopyVisibleAttributes(schemCvty);
            FollowSymbolRevisions       = CopyFollowSymbolRevisions(schemCvty);
            Type                        = schemCvty.Type;
        }
        
        /// <summary>
        /// The numbers 7 to 13 are the MessagePack keys for these properties; renumbering one stops
        /// data written under the old key from mapping back to it.
        /// </summary>
        [MessagePackMember(7)]
        public string EntityConnId
        { get; set; }

        [MessagePackMember(8)]
        public List<GluePoint> GluePoints
        { get; set; }

        [MessagePackMember(9)]
        public Dictionary<string, string> FollowTexts
        { get; set; }

        [MessagePackMember(10)]
        public Dictionary<string, string> FollowSchms
        { get; set; }

        [MessagePackMember(11)]
        public Int32 Type
        { get; set; }

        [MessagePackMember(12)]
        public Dictionary<string, int> VisibleAttributes
        { get; set; }

        [MessagePackMember(13)]
        public Dictionary<string, int> FollowSymbolRevisions
        { get; set; }
        
        
        public bool ExistConnectivity
        {
            get
            {
                return !string.IsNullOrEmpty(this.EntityConnId);
            }
        }

        /// <summary>
        /// True when any glue point holds at least one glue element; empty glue points kept by
        /// RmvGlueElement do not count.
        /// </summary>
        public bool ExistGluier
        {
            get
            {
                foreach (var gp in this.GluePoints)
                {
                    if (gp.Glueiers.Count > 0) return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Out-of-range indexes, negative or at or past Count, give false instead of throwing.
        /// </summary>
        public bool ExistGluierAt(int index)
        {
            if (index < 0) return false;
            if (index >= this.GluePoints.Count) return false;

            var gp = this.GluePoints[index];
            if (gp.Glueiers.Count > 0) return true;
            return false;
        }

        public bool ExistGlueSegment(string segmentSchmId)
        {
            foreach (var gp in this.GluePoints)
            {
                foreach (var ge in gp.Glueiers)
                {
                    if (ge.SchemSegmentId.Equals(segmentSchmId)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only for exactly one glue point holding two or more glue elements; several glue
        /// points always give false, even if one of them holds many.
        /// </summary>
        public bool OneGluePointHasManyConnections
        {
            get 
            {
                if (this.GluePoints.Count == 0) return false;
                if (this.GluePoints.Count > 1) return false;

                if (this.GluePoints[0].Glueiers.Count > 1) return true;
                return false;
            }
        }

        /// <summary>
        /// Counts glue elements across all glue points, including those with an empty segment id,
        /// unlike SegmentConnectionCount.
        /// </summary>
        public bool OnlyOneGlueElement
        {
            get
            {
                int cnt = 0;
                foreach (var gp in this.GluePoints)
                {
                    cnt += gp.Glueiers.Count;
                }
                return cnt == 1;
            }
        }

        /// <summary>
        /// Returns the first match as (glue point index, point type), or null when no glue element
        /// has that segment id. The index counts every glue point, empty ones too: with glue points
        /// [empty, {A}], segment A gives index 1.
        /// </summary>
        public Pair<int, PointType> GetGluePointIndexToPointType(string segmentSchmId)
        {
            int i = 0;
            foreach (var gp in this.GluePoints)
            {
                foreach (var ge in gp.Glueiers)
                {
                    if (ge.SchemSegmentId.Equals(segmentSchmId)) return new Pair<int, PointType>(i, ge.GluePointType);
                }
                i++;
            }
            return null;
        }

        /// <summary>
        /// Returns PointType.None when the segment is not attached, so callers cannot tell a
        /// missing segment from a stored None.
        /// </summary>
        public PointType GetGluePointType(string segmentSchmId)
        {
            foreach (var gp in this.GluePoints)
            {
                foreach (var ge in gp.Glueiers)
                {
                    if (ge.SchemSegmentId.Equals(segmentSchmId)) return ge.GluePointType;
                }
            }
            return PointType.None;
        }

        public void AddGlueElement(GlueElement ge, int gluePntIdx)
        {
            // Pads the list with empty glue points so gluePntIdx becomes valid: with 1 glue point
            // and index 3, cnt is 3, three are added and Count becomes 4. When the index is
            // already in range cnt is zero or negative and nothing is added; a negative index
            // still fails at the indexer.
            int cnt = (gluePntIdx+1) - this.GluePoints.Count;
            for (int i=0;i<cnt;i++)
            {
                this.GluePoints.Add(new GluePoint());
            }
            this.GluePoints[gluePntIdx].AddGlue(ge);
        }

        /// <summary>
        /// Removes the segment from every glue point that holds it. Only the last glue point left
        /// empty by this call is remembered, and it is removed only when maintain is false; with
        /// the default true, empty glue points stay so later indexes do not shift.
        /// </summary>
        public bool RmvGlueElement(string segmentSchmId, bool maintain = true)
        {
            var i = 0;
            var found = 0;
            var removed = false;
            var foundGluePnt = false;
            foreach (var gp in this.GluePoints)
            {
                if (gp.RmvGluer(segmentSchmId))
                {
                    if (gp.Glueiers.Count == 0)
                    {
                        found = i;
                        foundGluePnt = true;
                    }
                    removed = true;
                }
                i++;
            }
            if(foundGluePnt && !maintain) GluePoints.RemoveAt(found);

            return removed;
        }

        public bool HasNoAttachSegmentSchm
        {
            get
            {
                foreach (var gp in this.GluePoints)
                {
                    if (gp.Glueiers.Count > 0) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Yields ids lazily in glue point order, so changing GluePoints while enumerating the
        /// result throws from the underlying List enumerator.
        /// </summary>
        public IEnumerable<string> AttachSegmentSchmIds
        {
            get
            {
                foreach (var gp in this.GluePoints)
                {
                    foreach (var ge in gp.Glueiers)
                    {
                        yield return ge.SchemSegmentId;
                    }
                }
            }
        }

        /// <summary>
        /// Counts only glue elements whose segment id is non-empty.
        /// </summary>
        public int SegmentConnectionCount
        {
            get
            {
                var cnt = 0;
                foreach (var gp in this.GluePoints)
                {
                    foreach (var ge in gp.Glueiers)
                    {
                        if (!string.IsNullOrEmpty(ge.SchemSegmentId)) cnt++;
                    }
                }
                return cnt;
            }
        }

        public bool ContainsObjSymbol
        {
            get
            {
                if (FollowSchms.ContainsKey("ObjSymbol")) return true;
                return false;
            }
        }

        public bool ContainsOffPageSchm
        {
            get
            {
                if (FollowSchms.ContainsKey("OffPage1") || FollowSchms.ContainsKey("OffPage2")) return true;
                return false;
            }
        }

        public bool ContainsOffPageTxt
        {
            get
            {
                if (FollowTexts.ContainsKey("OffPage1") || FollowTexts.ContainsKey("OffPage2")) return true;
                return false;
            }
        }

        /// <summary>
        /// Off-page followers use two fixed slots, "OffPage1" and "OffPage2", so this is between 0
        /// and 2.
        /// </summary>
        public int OffPageSchmCount
        {
            get
            {
                var ret1 = FollowSchms.ContainsKey("OffPage1") ? 1 : 0;
                var ret2 = FollowSchms.ContainsKey("OffPage2") ? 1 : 0;
                return ret1 + ret2;
            }
        }

        public List<string> UsedOffPageSchmAttrIds
        {
            get
            {
                var ret = new List<string>();
                if (FollowSchms.ContainsKey("OffPage1")) ret.Add("OffPage1");
                if (FollowSchms.ContainsKey("OffPage2")) ret.Add("OffPage2");
                return ret;
            }
        }

        /// <summary>
        /// Returns the first free slot, checking "OffPage1" before "OffPage2", or an empty string
        /// when both are taken; the text variant below does the same over FollowTexts.
        /// </summary>
        public string OneUnusedOffPageSchmAttrId
        {
            get
            {
                if (!FollowSchms.ContainsKey("OffPage1")) return "OffPage1";
                if (!FollowSchms.ContainsKey("OffPage2")) return "OffPage2";
                return "";
            }
        }

        public string OneUnusedOffPageTextAttrId
        {
            get
            {
                if (!FollowTexts.ContainsKey("OffPage1")) return "OffPage1";
                if (!FollowTexts.ContainsKey("OffPage2")) return "OffPage2";
                return "";
            }
        }

        /// <summary>
        /// True only when the key exists and its stored id equals the given id exactly.
        /// </summary>
        public bool ContainsFollowText(string attrKey, string id)
        {
            if (!FollowTexts.ContainsKey(attrKey)) return false;
            var val = FollowTexts[attrKey];

            return val.Equals(id);
        }

        public bool ContainsFollowSchm(string attrKey, string id)
        {
            if (!FollowSchms.ContainsKey(attrKey)) return false;
            var val = FollowSchms[attrKey];

            return val.Equals(id);
        }
        /// <summary>
        /// Finds the attribute key whose followed schematic id equals id, then sets its visibility
        /// only if that key already exists in VisibleAttributes; it never adds a key, and returns
        /// false when either lookup fails.
        /// </summary>
        public bool UpdateFollowSchmVisibility(string id, int val)
        {
            var attrKey = FindKey(FollowSchms, id);
            if (!string.IsNullOrEmpty(attrKey))
            {
                if (VisibleAttributes.ContainsKey(attrKey))
                {
                    VisibleAttributes[attrKey] = val;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike the schematic version, this returns true whenever the text id is found, even if
        /// no visibility entry exists for its key and nothing is changed.
        /// </summary>
        public bool UpdateFollowTxtVisibility(string id, int val)
        {
            var attrKey = FindKey(FollowTexts, id);
            if(!string.IsNullOrEmpty(attrKey))
            {
                if (VisibleAttributes.ContainsKey(attrKey)) VisibleAttributes[attrKey] = val;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Maps visible to 1 and hidden to 0, adding the key when it is missing; only a null or
        /// empty key returns false.
        /// </summary>
        public bool UpdateVisibleAttributes(string attrKey, bool visible)
        {
            if (string.IsNullOrEmpty(attrKey)) return false;

            var val = 0;
            if (visible) val = 1;

            if (VisibleAttributes.ContainsKey(attrKey)) VisibleAttributes[attrKey] = val;
            else 
                VisibleAttributes.Add(attrKey, val);

            return true;
        }

        /// <summary>
        /// Reverse lookup by value: returns the key of the first matching entry in enumeration
        /// order, or an empty string when none matches.
        /// </summary>
        public string GetFollowTextAttrKey(string id)
        {
            foreach(var kvp in FollowTexts)
            {
                if (kvp.Value.Equals(id)) return kvp.Key;
            }
            return string.Empty;
        }
        
        public string GetFollowSchmAttrKey(string id)
        {
            foreach (var kvp in FollowSchms)
            {
                if (kvp.Value.Equals(id)) return kvp.Key;
            }
            return string.Empty;
        }

        public string GetFollowTextId(string attrKey)
        {
            if (string.IsNullOrEmpty(attrKey)) return string.Empty;
            if (FollowTexts.ContainsKey(attrKey)) return FollowTexts[attrKey];
            return string.Empty;
        }

        /// <summary>
        /// Jack types always count as inline; Plug types count only when the base ExistMatchs is
        /// true; every other type is false.
        /// </summary>
        public bool Inline
        {
            get
            {
                EntityType type = (EntityType)this.Type;
                if (type == EntityType.Jack) return true;
                if (type == EntityType.Plug && ExistMatchs) return true;
                return false;
            }

        }

        public bool Splice
        {
            get
            {
                EntityType type = (EntityType)this.Type;
                if (type == EntityType.Splice ||
                    type == EntityType.CenterStripSplice ||
                    type == EntityType.SplitSplice) return true;
                return false;
            }

        }

        /// <summary>
        /// Base state is merged first. The other instance's glue points are copied and appended
        /// after this one's, so their indexes shift by the current Count: with 2 existing glue
        /// points, the other's index 0 becomes index 2. Its maps are then copied into this
        /// instance's maps with the same Copy call the copy constructor uses.
        /// </summary>
        public void Merge(SchmConn otherSc)
        {
            base.Merge(otherSc);

            var copiedGluePoints = CopyGluePoints(otherSc);
            GluePoints.AddRange(copiedGluePoints);
            otherSc.FollowTexts.Copy(FollowTexts);
            otherSc.FollowSchms.Copy(FollowSchms);
            otherSc.VisibleAttributes.Copy(VisibleAttributes);
            otherSc.FollowSymbolRevisions.Copy(FollowSymbolRevisions);

        }

        /// <summary>
        /// Appends Type, the connection id and glue points numbered from 1 to the base text; a
        /// blank line follows each glue point that has elements, and one more ends the block.
        /// </summary>
        public override string ToString()
        {
            var dat = base.ToString();

            var sb = new StringBuilder();
            sb.Append(dat);

            sb.AppendLine("Type : " + this.Type);

            sb.AppendLine(" Connectivity ID : " + this.EntityConnId);
            if (this.GluePoints.Count > 0)
            {
                sb.AppendLine(" Glue points(" + this.GluePoints.Count + ")");
                int i = 1;
                foreach (var gp in this.GluePoints)
                {
                    sb.AppendLine("     Glue point(#" + i + ")");
                    foreach (var ge in gp.Glueiers)
                    {
                        sb.AppendLine("         Seg ID : " + ge.SchemSegmentId + ", Pnt type : " + ge.GluePointType.ToString());
                    }
                    if (gp.Glueiers.Count > 0)
                    {
                        sb.AppendLine();
                    }
                    i++;
                }
            }
            sb.AppendLine();
            return sb.ToString();
        }

        #region " Copy methods "

        /// <summary>
        /// Each glue point is rebuilt and filled with new GlueElement(ge), so the result shares no
        /// GluePoint objects with sc.
        /// </summary>
        private List<GluePoint> CopyGluePoints(SchmConn sc)
        {
            var glPnts = new List<GluePoint>();
            foreach (var gp in sc.GluePoints)
            {
                var newGp = new GluePoint();
                foreach (var ge in gp.Glueiers)
                {
                    newGp.AddGlue(new GlueElement(ge));
                }
                glPnts.Add(newGp);
            }
            return glPnts;
        }
        private Dictionary<string, string> CopyFollowTexts(SchmConn sc)
        {
            var fw = new Dictionary<string, string>();
            sc.FollowTexts.Copy(fw);
            return fw;
        }
        private Dictionary<string, string> CopyFollowSchms(SchmConn sc)
        {
            var fw = new Dictionary<string, string>();
            sc.FollowSchms.Copy(fw);
            return fw;
        }
        private Dictionary<string, int> CopyFollowSymbolRevisions(SchmConn sc)
        {
            var fw = new Dictionary<string, int>();
            sc.FollowSymbolRevisions.Copy(fw);
            return fw;
        }
        private Dictionary<string, int> CopyVisibleAttributes(SchmConn sc)
        {
            var visible = new Dictionary<string, int>();
            sc.VisibleAttributes.Copy(visible);
            return visible;
        }
        #endregion " Copy methods "

        #region " Private methods "

        /// <summary>
        /// Returns the key of the first entry in enumeration order whose value equals val, or an
        /// empty string, which the Update*Visibility methods treat as not found.
        /// </summary>
        private string FindKey(Dictionary<string, string> dic, string val)
        {
            foreach (var kvp in dic)
            {
                var key = kvp.Key;
                var value = kvp.Value;
                if (value.Equals(val)) return key;
            }
            return "";
        }
        #endregion " Private methods "
    }
}
