/*
 * Holds one project option as an id, a description and two flags, serialized with MessagePack
 * under member keys 1 to 4. Options are built from a name and description, copied from another
 * option, or given a fresh id from Generator with an empty description. Equality and hashing cover
 * all four fields, while Compare orders by Id alone.
 */
using System;

using MsgPack.Serialization;

namespace CircuitDesignPackage.Foundation
{
    /// <summary>
    /// 프로젝트 옵션 클래스.
    /// </summary>
    public class Option : Document.ICircuitEntity
    {
        #region 멤버 변수

        //Option id.
        private string id;
        //Option description.
        private string description;
        //Option Obsolate.
        private bool obsolute;
        //Variant
        private bool variant;

        #endregion 멤버 변수



        #region 생성자

        /// <summary>
        /// The name becomes the Id, and both flags start false.
        /// </summary>
        public Option(string name, string description)
        {
            this.id = name;
            this.description = description;

            obsolute = false;
            variant = false;
        }
        /// <summary>
        /// Copies all four fields from o, so o must not be null.
        /// </summary>
        public Option(Option o)
        {
            this.id = o.id;
            this.description = o.description;

            obsolute = o.obsolute;
            variant = o.variant;
        }
        public Option()
        {
            // Each parameterless construction draws a new id from Generator.NewId.
            this.id = Generator.NewId();
            this.description = string.Empty;

            obsolute = false;
            variant = false;
        }

        #endregion 생성자

        #region 프로퍼티

        /// <summary>
        /// Option Key.
        /// </summary>
        [MessagePackMember(1)]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Option에 대한 설명.
        /// </summary>
        [MessagePackMember(2)]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Obsolute Option Default false.
        /// </summary>
        [MessagePackMember(3)]
        public bool Obsolute
        {
            get { return obsolute; }
            set { obsolute = value; }
        }

        /// <summary>
        /// AllVariant=False, NotAllVariant=True
        /// </summary>
        [MessagePackMember(4)]
        public bool Variant
        {
            get { return variant; }
            set { variant = value; }
        }

        #endregion 프로퍼티

        #region 메서드
        public override int GetHashCode()
        {
            // Unchecked lets the multiply-by-31 steps wrap on overflow instead of throwing.
            unchecked
            {
                // A null id or description adds 0 to the hash, and true and false hash to 1 and 0.
                int hash = (id == null) ? 0 : id.GetHashCode();
                hash = hash * 31 + ((description == null) ? 0 : description.GetHashCode());
                hash = hash * 31 + obsolute.GetHashCode();
                hash = hash * 31 + variant.GetHashCode();
                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            // Returns false for null or for any object that is not an Option, then stops at the
            // first differing field.
            Option o = obj as Option;
            if (o == null) return false;

            if (!this.Id.Equals(o.Id)) return false;
            if (!this.Description.Equals(o.Description)) return false;
            if (!this.Obsolute.Equals(o.Obsolute)) return false;
            if (!this.Variant.Equals(o.Variant)) return false;

            return true;
        }

        /// <summary>
        /// Matches the Comparison&lt;Option&gt; shape, so it can be passed to List.Sort. Options
        /// sharing an Id compare as 0 even when Equals is false.
        /// </summary>
        public static int Compare(Option o1, Option o2)
        {
            return o1.Id.CompareTo(o2.Id);
        }

        #endregion 메서드
    }
}
