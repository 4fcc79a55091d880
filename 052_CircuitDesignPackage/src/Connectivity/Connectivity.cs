/*
 * Connectivity records an entity's links as a parent id plus three id sets: children, matches and
 * inner matches. Each set is a dictionary whose key and value are the same id. Every public add
 * and remove overload hands off to a private helper that skips ids already present or already
 * gone, so repeats never throw. Merge unions another instance's three sets into this one, leaving
 * Id, ParentId and Tag as they were. EntityConn adds a linked entity id, a character flag and an
 * update count, and both ToString overrides dump the whole state as text.
 */
using CircuitDesignPackage.Document;
using Lemonade;

using MongoRepository; 


using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using MsgPack;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Connectivity
{
    public class Connectivity : ICircuitEntity, IEntity
    {
        /// <summary>
        /// A fresh instance gets a new Id, an empty ParentId (so Root is true), Tag -1 and three
        /// empty sets.
        /// </summary>
        public Connectivity()
        {
            Id = Generator.NewId();
            ParentId = string.Empty;
            Tag = -1;            
            ChildIds = new System.Collections.Generic.Dictionary<string, string>();
            MatchIds = new System.Collections.Generic.Dictionary<string, string>();
            InnerMatchIds = new System.Collections.Generic.Dictionary<string, string>();
        }

        /// <summary>
        /// New dictionaries are created before they are filled from cvty, so this copy never shares
        /// a dictionary instance with cvty. Adds and removes on one do not show up in the other.
        /// </summary>
        public Connectivity(Connectivity cvty)
        {
            Id = cvty.Id;
            ParentId = cvty.ParentId;
            Tag = cvty.Tag;
            ChildIds = new System.Collections.Generic.Dictionary<string, string>();
            MatchIds = new System.Collections.Generic.Dictionary<string, string>();
            InnerMatchIds = new System.Collections.Generic.Dictionary<string, string>();
            DictionaryUtil.Copy(cvty.ChildIds, ChildIds);
            DictionaryUtil.Copy(cvty.MatchIds, MatchIds);
            DictionaryUtil.Copy(cvty.InnerMatchIds, InnerMatchIds);
        }

        /// <summary>
        /// Members 1 to 6 are numbered here and EntityConn continues at 7 to 9. Changing a number
        /// changes the serialized layout.
        /// </summary>
        [MessagePackMember(1)]
        public string Id { get; set; }
        [MessagePackMember(2)]
        public string ParentId { get; set; }
        [MessagePackMember(3)]
        public Dictionary<string, string> ChildIds { get; set; }
        [MessagePackMember(4)]
        public Dictionary<string, string> MatchIds { get; set; }
        [MessagePackMember(5)]
        public Dictionary<string, string> InnerMatchIds { get; set; }
        [MessagePackMember(6)]
        public int Tag { get; set; }

        /// <summary>
        /// Root and ExistParent are exact opposites; a null or empty ParentId counts as having no
        /// parent.
        /// </summary>
        public bool Root { get { return string.IsNullOrEmpty(ParentId); } }

        /// <summary>
        /// Only the keys of cvty's sets are taken, and ids already present are skipped. For
        /// example, merging {B, C} into {A, B} gives {A, B, C}.
        /// </summary>
        public void Merge(Connectivity cvty)
        {
            AddChildIds(cvty.ChildIds.Keys);
            AddMatchIds(cvty.MatchIds.Keys);
            AddInnerMatchIds(cvty.InnerMatchIds.Keys);
        }

        public void AddChildId(string id) { AddId(ChildIds, id); }
        public void AddMatchId(string id) { AddId(MatchIds, id); }
        public void AddInnerMatchId(string id) { AddId(InnerMatchIds, id); }
        public void AddChildId(ICircuitEntity ce) { AddId(ChildIds, ce); }
        public void AddMatchId(ICircuitEntity ce) { AddId(MatchIds, ce); }
        public void AddInnerMatchId(ICircuitEntity ce) { AddId(InnerMatchIds, ce); }
        public void AddChildIds(IEnumerable<string> ids) { AddIds(ChildIds, ids); }
        public void AddMatchIds(IEnumerable<string> ids) { AddIds(MatchIds, ids); }
        public void AddInnerMatchIds(IEnumerable<string> ids) { AddIds(InnerMatchIds, ids); }
        public void AddChildIds(IEnumerable<ICircuitEntity> ces) { AddIds(ChildIds, ces); }
        public void AddMatchIds(IEnumerable<ICircuitEntity> ces) { AddIds(MatchIds, ces); }
        public void AddInnerMatchIds(IEnumerable<ICircuitEntity> ces) { AddIds(InnerMatchIds, ces); }

        public void RmvChildId(string id) { RmvId(ChildIds, id); }
        public void RmvMatchId(string id) { RmvId(MatchIds, id); }
        public void RmvInnerMatchId(string id) { RmvId(InnerMatchIds, id); }
        public void RmvChildId(ICircuitEntity ce) { RmvId(ChildIds, ce); }
        public void RmvMatchId(ICircuitEntity ce) { RmvId(MatchIds, ce); }
        public void RmvInnerMatchId(ICircuitEntity ce) { RmvId(InnerMatchIds, ce); }
        public void RmvChildIds(IEnumerable<string> ids) { RmvIds(ChildIds, ids); }
        public void RmvMatchIds(IEnumerable<string> ids) { RmvIds(MatchIds, ids); }
        public void RmvInnerMatchIds(IEnumerable<string> ids) { RmvIds(InnerMatchIds, ids); }
        public void RmvChildIds(IEnumerable<ICircuitEntity> ces) { RmvIds(ChildIds, ces); }
        public void RmvMatchIds(IEnumerable<ICircuitEntity> ces) { RmvIds(MatchIds, ces); }
        public void RmvInnerMatchIds(IEnumerable<ICircuitEntity> ces) { RmvIds(InnerMatchIds, ces); }

        /// <summary>
        /// A null or empty id is ignored here, and an existing id is left alone. Adding "A" twice
        /// therefore leaves one entry, "A" to "A".
        /// </summary>
        private void AddId(Dictionary<string, string> map, string id)
        {
            if (string.IsNullOrEmpty(id)) return;
            if (!map.ContainsKey(id)) map.Add(id, id);
        }
        /// <summary>
        /// Unlike the string overload, there is no empty check, so the entity's Id is stored as it
        /// is.
        /// </summary>
        private void AddId(Dictionary<string, string> map, ICircuitEntity ce) { if (!map.ContainsKey(ce.Id)) map.Add(ce.Id, ce.Id); }
        /// <summary>
        /// The bulk path has no empty check either, so an empty string from ids becomes a key.
        /// </summary>
        private void AddIds(Dictionary<string, string> map, IEnumerable<string> ids)
        {
            foreach (var id in ids)
            {
                if (!map.ContainsKey(id)) map.Add(id, id);
            }
        }
        private void AddIds(Dictionary<string, string> map, IEnumerable<ICircuitEntity> ces)
        {
            foreach (var ce in ces)
            {
                if (!map.ContainsKey(ce.Id)) map.Add(ce.Id, ce.Id);
            }
        }
        /// <summary>
        /// Ids that are not present are ignored, so removing the same id twice is harmless.
        /// </summary>
        private void RmvId(Dictionary<string, string> map, string id) { if (map.ContainsKey(id)) map.Remove(id); }
        private void RmvId(Dictionary<string, string> map, ICircuitEntity ce) { if (map.ContainsKey(ce.Id)) map.Remove(ce.Id); }
        private void RmvIds(Dictionary<string, string> map, IEnumerable<string> ids)
        {
            foreach (var id in ids)
            {
                if (map.ContainsKey(id)) map.Remove(id);
            }
        }
        private void RmvIds(Dictionary<string, string> map, IEnumerable<ICircuitEntity> ces)
        {
            foreach (var ce in ces)
            {
                if (map.ContainsKey(ce.Id)) map.Remove(ce.Id);
            }
        }

        /// <summary>
        /// These flags only test for emptiness; they say nothing about whether the ids refer to
        /// existing entities.
        /// </summary>
        public bool ExistParent { get { return !string.IsNullOrEmpty(ParentId); } }
        public bool ExistChilds { get { return ChildIds.Count > 0; } }
        public bool ExistMatchs { get { return MatchIds.Count > 0; } }
        public bool ExistInnerMatchs { get { return InnerMatchIds.Count > 0; } }

        /// <summary>
        /// A section for an empty set is left out entirely. Each listed id is indented five spaces,
        /// and the section ends with a blank line.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("ID : " + Id);
            sb.AppendLine(" Parent ID : " + ParentId);

            if (ChildIds.Count > 0)
            {
                sb.AppendLine(" Child Ids(" + ChildIds.Count + ")");
                foreach (string id in ChildIds.Keys)
                    sb.AppendLine("     " + id);
                sb.AppendLine();
            }

            if (MatchIds.Count > 0)
            {
                sb.AppendLine(" Match Ids(" + MatchIds.Count + ")");
                foreach (string id in MatchIds.Keys)
                    sb.AppendLine("     " + id);
                sb.AppendLine();
            }

            if (InnerMatchIds.Count > 0)
            {
                sb.AppendLine(" InnerMatchIds(" + InnerMatchIds.Count + ")");
                foreach (string id in InnerMatchIds.Keys)
                    sb.AppendLine("     " + id);
                sb.AppendLine();
            }
            return sb.ToString();
        }
    }

    public class EntityConn : Connectivity
    {
        /// <summary>
        /// With the default, EntityId is empty, so ExistEntity is false and the character is
        /// Normal.
        /// </summary>
        public EntityConn() : this("", EntityCharacter.Normal) { }
        public EntityConn(string entityId) : this(entityId, EntityCharacter.Normal) { }
        /// <summary>
        /// A ce that is not an EntityConn becomes null through the as cast, and the copy
        /// constructor then throws when the base reads cvty.Id.
        /// </summary>
        public EntityConn(ICircuitEntity ce) : this(ce as EntityConn) { }
        /// <summary>
        /// The base default constructor runs first, so this instance also gets a new Id and empty
        /// sets.
        /// </summary>
        public EntityConn(string entityId, EntityCharacter entityChar)
        {
            EntityId = entityId;
            EntityChar = entityChar;
            UpdateCount = 0;
        }
        /// <summary>
        /// Copies every field, including UpdateCount, so the copy starts with the same count as the
        /// source.
        /// </summary>
        public EntityConn(EntityConn entityCvty) : base(entityCvty)
        {
            Id = entityCvty.Id;
            EntityId = entityCvty.EntityId;
            EntityChar = entityCvty.EntityChar;
            UpdateCount = entityCvty.UpdateCount;
        }

        [MessagePackMember(7)]
        public string EntityId { get; set; }
        [MessagePackMember(8)]
        public EntityCharacter EntityChar { get; set; }
        [MessagePackMember(9)]
        public int UpdateCount { get; set; }

        /// <summary>
        /// Only the Share character counts as shared; every other EntityCharacter value gives
        /// false.
        /// </summary>
        public bool Shared { get { return EntityChar == EntityCharacter.Share; } }

        public bool ExistEntity { get { return !string.IsNullOrEmpty(EntityId); } }

        /// <summary>
        /// The entity fields are appended after the base dump, so they come after any id sections.
        /// </summary>
        public override string ToString()
        {
            var output = base.ToString();

            StringBuilder sb = new StringBuilder();
            sb.Append(output);

            sb.AppendLine("Entity ID : " + EntityId);
            sb.AppendLine("Entity Char : " + EntityChar.ToString());

            sb.AppendLine("Update Count : " + UpdateCount.ToString());

            return sb.ToString();
        }
    }
}
