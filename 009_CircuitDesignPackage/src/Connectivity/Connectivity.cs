using CircuitDesignPackage.Document;
using Lemonade;
using MsgPack.Serialization;
using System;
using System.Collections.Generic;
using System.Text;

namespace CircuitDesignPackage.Connectivity
{
    /// <summary>
    /// 연결관계를 정의하는 클래스이다. 
    /// 
    /// </summary>
    public class Connectivity : ICircuitEntity
    {
        string id;
        string parentId;
        /// <summary>
        /// All three maps are used as sets. Each value always equals its key, and only the keys are
        /// read.
        /// </summary>
        Dictionary<string,string> childIds;
        Dictionary<string, string> matchIds;
        Dictionary<string, string> innerMatchIds;
        int tag;

        /// <summary>
        /// A new link gets a fresh Id and counts as a root because ParentId is empty. Its Tag of -1
        /// is not one of the documented values.
        /// </summary>
        public Connectivity()
        {
            Id = Generator.NewId();
            ParentId = string.Empty;
            Tag = -1;
            childIds = new Dictionary<string, string>();
            matchIds = new Dictionary<string, string>();
            innerMatchIds = new Dictionary<string, string>();
        }

        /// <summary>
        /// 복사생성자를 구현 하였다. 
        /// </summary>
        /// <param name="cvty"></param>
        public Connectivity(Connectivity cvty)
        {
            // The copy keeps the same Id but gets dictionaries of its own, so later adds or
            // removes on one object never change the other's sets.
            Id = cvty.Id;
            ParentId = cvty.ParentId;
            Tag = cvty.Tag;
            ChildIds = new Dictionary<string, string>();
            MatchIds = new Dictionary<string, string>();
            InnerMatchIds = new Dictionary<string, string>();
            DictionaryUtil.Copy(cvty.ChildIds, ChildIds);
            DictionaryUtil.Copy(cvty.MatchIds, MatchIds);
            DictionaryUtil.Copy(cvty.InnerMatchIds, InnerMatchIds);
        }

        [MessagePackMember(1)]
        public string Id { get => id; set => id = value; }
        [MessagePackMember(2)]
        public string ParentId { get => parentId; set => parentId = value; }
        /// <summary>
        /// 해당객체에 연결된 객체들을 자신의 연결아래에 명시한다. 
        /// 자신이 Wire인 경우 다른 wire와 터미널간의 연결을 모두 가짐. 
        /// Terminal이 Node인 경우 연결된 wire들의 Id를 가짐.
        /// Terminal이 Skew인 경우 Node의 Id를 가짐
        /// Terminal이 Object인 경우 Node 또는 Terminal의 Id를 가짐
        /// Box인 경우 Child Object의 Node나 Terminal을 가진다.
        /// </summary>
        [MessagePackMember(3)]
        public Dictionary<string, string> ChildIds { get => childIds; set => childIds = value; }
        /// <summary>
        /// 동일 Depth상의 M:N 을 형성하는 Child Object들의 Id를 가지게 된다. 
        /// 예를 들어 Box가 자삭되었을때 Box 내부 디바이스가 Footprint영역에 대해서 지오메트리가 남아 있다고 가정한다.
        /// 이때 Footprint Layer의 Terminal-Wire들간에는 Child 관계가 형성되나
        /// Footprint 외부의 wire들과의 연결 관탤르 복원하기 위해서 Match 관계를 설정한다.
        /// </summary>
        [MessagePackMember(4)]
        public Dictionary<string, string> MatchIds { get => matchIds; set => matchIds = value; }
        /// <summary>
        /// match와 다른 점은 match는 외부 terminal이나 wire가 사라지더라도 버티는 힘이 있으나 
        /// Inner Match는 내부 객체가 Visibility 껐을때 외부객체와의 Match를 유지해줄 필요가 없다.
        /// 예를 들어 Box가 Visibility Off 되었을때 내부객체는 보이
        /// Xor 기능에 의해 생성된 wire가 Terminal에 연결되었을 때 xor 기능이 작동하지 않으면 외부 wire 있어도 관계없이 
        /// </summary>
        [MessagePackMember(5)]
        public Dictionary<string, string> InnerMatchIds { get => innerMatchIds; set => innerMatchIds = value; }

        /// <summary>
        /// 연결관계상에서 어떤 역할을 하는지를 구분하는 숫자임.
        /// 0 - 연결관계 없음
        /// 1 - Check by ocm
        /// 2 - Check by sm
        /// 3 - Check by dm
        /// 6 - Box객체 기준 외부객체 연결 Wire
        /// 7 - Set Mirrored Pin
        /// 8 - Check wire by undo
        /// 9 - Unconnected box pin
        /// </summary>
        [MessagePackMember(6)]
        public int Tag { get => tag; set => tag = value; }

        /// <summary>
        /// Root and ExistParent are always opposites. A null or empty ParentId makes a link a root.
        /// </summary>
        public bool Root { get { return string.IsNullOrEmpty(ParentId);} }

        /// <summary>
        /// Merge adds the keys of all three of cvty's sets to this link's sets. Ids already present
        /// are skipped and nothing is removed. ParentId and Tag stay unchanged, and a null cvty
        /// throws.
        /// </summary>
        public void Merge(Connectivity cvty)
        {
            AddChildIds(cvty.ChildIds.Keys);
            AddMatchIds(cvty.MatchIds.Keys);
            AddInnerMatchIds(cvty.InnerMatchIds.Keys);
        }

        /// <summary>
        /// The public Add and Rmv overloads differ only in which of the three sets they touch and
        /// whether they take ids or entities.
        /// </summary>
        public void AddChildId(string id) { AddId(childIds, id); }
        public void AddMatchId(string id) { AddId(matchIds, id); }        
        public void AddInnerMatchId(string id) { AddId(innerMatchIds, id); }

        public void AddChildId(ICircuitEntity ce) { AddId(childIds, ce); }
        public void AddMatchId(ICircuitEntity ce) { AddId(matchIds, ce); }
        public void AddInnerMatchId(ICircuitEntity ce) { AddId(innerMatchIds, ce); }

        public void AddChildIds(IEnumerable<string> ids) { AddIds(childIds, ids); }
        public void AddMatchIds(IEnumerable<string> ids) { AddIds(matchIds, ids); }        
        public void AddInnerMatchIds(IEnumerable<string> ids) { AddIds(innerMatchIds, ids); }        

        public void AddChildIds(IEnumerable<ICircuitEntity> ces) { AddIds(childIds, ces); }
        public void AddMatchIds(IEnumerable<ICircuitEntity> ces) { AddIds(matchIds, ces); }
        public void AddInnerMatchIds(IEnumerable<ICircuitEntity> ces) { AddIds(innerMatchIds, ces); }

        public void RmvChildId(string id) { RmvId(childIds, id); }
        public void RmvMatchId(string id) { RmvId(matchIds, id); }
        public void RmvInnerMatchId(string id) { RmvId(innerMatchIds, id); }

        public void RmvChildId(ICircuitEntity ce) { RmvId(childIds, ce); }
        public void RmvMatchId(ICircuitEntity ce) { RmvId(matchIds, ce); }
        public void RmvInnerMatchId(ICircuitEntity ce) { RmvId(innerMatchIds, ce); }

        public void RmvChildIds(IEnumerable<string> ids) { RmvIds(childIds, ids); }
        public void RmvMatchIds(IEnumerable<string> ids) { RmvIds(matchIds, ids); }
        public void RmvInnerMatchIds(IEnumerable<string> ids) { RmvIds(innerMatchIds, ids); }

        public void RmvChildIds(IEnumerable<ICircuitEntity> ces) { RmvIds(childIds, ces); }
        public void RmvMatchIds(IEnumerable<ICircuitEntity> ces) { RmvIds(matchIds, ces); }
        public void RmvInnerMatchIds(IEnumerable<ICircuitEntity> ces) { RmvIds(innerMatchIds, ces); }

        /// <summary>
        /// Only this overload skips null or empty ids. The other add helpers pass every id to
        /// ContainsKey, which throws on null.
        /// </summary>
        private void AddId(Dictionary<string, string> map, string id)
        {
            if (string.IsNullOrEmpty(id)) return;
            if (!map.ContainsKey(id)) map.Add(id, id);
        }
        /// <summary>
        /// The entity is read directly, so a null ce throws, and its Id becomes both key and value.
        /// </summary>
        private void AddId(Dictionary<string, string> map, ICircuitEntity ce)
        {
            if (!map.ContainsKey(ce.Id)) map.Add(ce.Id, ce.Id);
        }
        /// <summary>
        /// A repeated id in ids is stored once. For example, adding "a", "b", "a" leaves two
        /// entries.
        /// </summary>
        private void AddIds(Dictionary<string, string> map, IEnumerable<string> ids)
        {
            foreach (var id in ids) { if (!map.ContainsKey(id)) map.Add(id, id); }
        }
        private void AddIds(Dictionary<string, string> map, IEnumerable<ICircuitEntity> ces)
        {
            foreach (var ce in ces) { if (!map.ContainsKey(ce.Id)) map.Add(ce.Id, ce.Id); }
        }
        /// <summary>
        /// Removing an id that is not present does nothing.
        /// </summary>
        private void RmvId(Dictionary<string, string> map, string id)
        {
            if (map.ContainsKey(id)) map.Remove(id);
        }
        private void RmvId(Dictionary<string, string> map, ICircuitEntity ce)
        {
            if (map.ContainsKey(ce.Id)) map.Remove(ce.Id);
        }
        /// <summary>
        /// Ids not in the map are skipped, so duplicates or unknown ids in the input never throw. A
        /// null id still throws from ContainsKey.
        /// </summary>
        private void RmvIds(Dictionary<string, string> map, IEnumerable<string> ids)
        {
            foreach (var id in ids) { if (map.ContainsKey(id)) map.Remove(id); }
        }
        private void RmvIds(Dictionary<string, string> map, IEnumerable<ICircuitEntity> ces)
        {
            foreach (var ce in ces) { if (map.ContainsKey(ce.Id)) map.Remove(ce.Id); }
        }
        public bool ExistParent { get { return !String.IsNullOrEmpty(ParentId); } }
        /// <summary>
        /// These read the set properties, so they throw if a set was replaced with null through its
        /// setter.
        /// </summary>
        public bool ExistChilds { get { return ChildIds.Count > 0; } }
        public bool ExistMatchs { get { return MatchIds.Count > 0; } }
        public bool ExistInnerMatchs { get { return InnerMatchIds.Count > 0; } }
        /// <summary>
        /// Prints Id and ParentId, then each set that has entries, with its count and one id per
        /// line followed by a blank line. Empty sets are left out and Tag is never printed. For
        /// example, two child ids give "Child Ids(2)" and then two indented lines.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("ID : " +  Id);
            sb.AppendLine(" Parent ID : " +  ParentId);
            if (ChildIds.Count > 0)
            {
                sb.AppendLine(" Child Ids(" + ChildIds.Count + ")");
                foreach (var id in ChildIds.Keys)
                {
                    sb.AppendLine("     " + id);
                }
                sb.AppendLine();
            }
            if (MatchIds.Count > 0)
            {
                sb.AppendLine(" Match Ids(" + MatchIds.Count + ")");
                foreach (var id in MatchIds.Keys)
                {
                    sb.AppendLine("     " + id);
                }
                sb.AppendLine();
            }
            if (InnerMatchIds.Count > 0)
            {
                sb.AppendLine(" InnerMatchIds(" + InnerMatchIds.Count + ")");
                foreach (var id in InnerMatchIds.Keys)
                {
                    sb.AppendLine("     " + id);
                }
                sb.AppendLine();
            }
            return sb.ToString();
        }

    }

}
