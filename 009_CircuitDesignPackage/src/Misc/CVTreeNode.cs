using System;
using System.Collections.Generic;
using System.Linq;

using MsgPack.Serialization;
using MongoRepository;

namespace CircuitDesignPackage.Misc
{
    /// <summary>
    /// CPERTreeNode, ESITreeNode에서 사용할 공통 Base 클래스.
    /// </summary>
    public class CVTreeNode : Document.ICircuitEntity
    {
        #region 멤버 변수

        private string id;
        private string parentId;
        private string name;
        private int catg;
        private Dictionary<string, string> attrs;
        private int level;

        #endregion 멤버 변수

        #region 생성자

        public CVTreeNode()
        {
            id = Generator.NewId();
            parentId = string.Empty;
            name = string.Empty;
            level = 0;
            // -1 is the category until one is assigned.
            catg = -1;
            attrs = new Dictionary<string, string>();
        }
        public CVTreeNode(string id, string parentId, string name, int level)
            : this()
        {
            // this() has already made an empty Attrs and set Catg to -1. Only the four given
            // fields are overwritten.
            this.id = id;
            this.parentId = parentId;
            this.name = name;
            this.level = level;
        }
        public CVTreeNode(CVTreeNode node)
            : this(node.Id, node.ParentId, node.Name, node.Level)
        {
            // Catg and Attrs do not pass through the chained constructor, so they are taken from
            // the source here.
            this.catg = node.Catg;
            // this.Attrs is the new dictionary made by this(), so the copy does not hold the
            // source node's dictionary instance.
            Lemonade.DictionaryUtil.Copy<string, string>(node.Attrs, this.Attrs);
        }

        #endregion 생성자

        #region 프로퍼티

        /// <summary>
        /// Returns a new generated Guid string.
        /// </summary>
        [MessagePackMember(1)]
        public string Id
        {
            // Member numbers 1 to 6 fix where each field sits in the MessagePack form, so
            // renumbering changes how packed nodes are read.
            get { return this.id; }
            set { id = value; }
        }
        /// <summary>
        /// Returns a parent Guid string.
        /// </summary>
        [MessagePackMember(2)]
        public string ParentId
        {
            get { return this.parentId; }
            set { parentId = value; }
        }
        [MessagePackMember(3)]
        /// <summary>
        /// Object name of CDLrc.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// This category variable is depended on a user program.
        /// It may be independepted when the first reading it from a DB.
        /// </summary>
        [MessagePackMember(4)]
        public int Catg
        {
            get { return catg; }
            set { catg = value; }
        }

        /// <summary>
        /// This is an attribute of a node.
        /// Normally, EPLAN-IndentedText have lots of attributes.
        /// You may use it any attribute you want to get when the node is created.
        /// </summary>
        [MessagePackMember(5)]
        public Dictionary<string, string> Attrs
        {
            get { return attrs; }
            set { attrs = value; }
        }

        /// <summary>
        /// This is a level of a node.
        /// </summary>
        [MessagePackMember(6)]
        public int Level
        {
            get { return level; }
            set { level = value; }
        }



        #endregion 프로퍼티

        #region 메서드

        /// <summary>
        /// 깊은 복사후, 새로운 ID를 부여하는 함수.
        /// </summary>
        /// <returns></returns>
        public CVTreeNode Copy()
        {
            CVTreeNode newObj = new CVTreeNode(this);
            // Only the Id is replaced. ParentId, Name, Level, Catg and the attributes stay, so the
            // copy sits under the same parent as the original.
            newObj.Id = Generator.NewId();
            return newObj;
        }
        public void AttributeAdder(string key, string val)
        {
            // An existing key is overwritten, because Add would throw on a duplicate.
            if (Attrs.ContainsKey(key)) Attrs[key] = val;
            else Attrs.Add(key, val);
        }
        public string FindAttribute(string key)
        {
            // A missing key gives null, which callers can tell apart from a stored empty string. A
            // null key makes ContainsKey throw.
            if (Attrs.ContainsKey(key)) return Attrs[key];
            return null;
        }
        #endregion 메서드
    }
}
