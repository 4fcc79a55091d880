/*
 * Serializable contact record holding cavity, connection, material, cross-section, color,
 * adjustment length, direction and a string map of insert details. Equals compares every field
 * plus the map's entries before deferring to the base comparison. Copy clones the contact under a
 * new Id.
 */
using Lemonade;
using MsgPack.Serialization;
using System;
using System.Collections.Generic;

namespace CircuitDesignPackage.Entity.MFG
{
    public class WhpaContact : EntityPack
    {
        #region Members
        /// <summary>
        /// Strings start empty, the map starts with no entries, and Type gets this class's fixed
        /// code.
        /// </summary>
        public WhpaContact()
        {
            CavityNumber = "";
            ConnectionName = "";
            Material = "";
            Csa = "";
            Color = "";
            AdjLen = 0;
            Direction = string.Empty;
            InsertInfo = new Dictionary<string, string>();

            Type = -6000;
        }
        /// <summary>
        /// Fills a new dictionary from the source's map, so the two contacts do not share one
        /// dictionary instance.
        /// </summary>
        public WhpaContact(WhpaContact wc)
            : base(wc)
        {
            CavityNumber = wc.CavityNumber;
            ConnectionName = wc.ConnectionName;
            Material = wc.Material;
            Csa = wc.Csa;
            Color = wc.Color;
            AdjLen = wc.AdjLen;
            Direction = wc.Direction;
            InsertInfo = new Dictionary<string, string>();
            DictionaryUtil.Copy(InsertInfo, wc.InsertInfo);
            Type = wc.Type;
        }
        [MessagePackMember(14)]
        public string CavityNumber { get; set; }


        [MessagePackMember(15)]
        public string ConnectionName { get; set; }

        [MessagePackMember(16)]
        public string Material { get; set; }

        [MessagePackMember(17)]
        public string Csa { get; set; }

        [MessagePackMember(18)]
        public string Color { get; set; }

        [MessagePackMember(19)]
        public int AdjLen { get; set; }

        [MessagePackMember(20)]
        public string Direction { get; set; }

        [MessagePackMember(21)]
        public Dictionary<string, string> InsertInfo { get; set; }
        #endregion



        /// <summary>
        /// The scalar fields are checked first, so any mismatch returns false before the map is
        /// walked. String fields are compared by value, not by reference.
        /// </summary>
        public override bool Equals(object obj)
        {
            WhpaContact wc = obj as WhpaContact;
            if (wc == null) return false;
            if (CavityNumber != wc.CavityNumber) return false;
            if (ConnectionName != wc.ConnectionName) return false;
            if (Material != wc.Material) return false;
            if (Csa != wc.Csa) return false;
            if (Color != wc.Color) return false;
            if (AdjLen != wc.AdjLen) return false;
            if (Direction != wc.Direction) return false;
            // Both contacts must hold the same number of keys, and every key of the other contact
            // must hold the same value here.
            if (InsertInfo.Count != wc.InsertInfo.Count) return false;
            foreach (string s in wc.InsertInfo.Keys)
            {
                if (!InsertInfo.ContainsKey(s)) return false;

                string myVal = InsertInfo[s];
                string otherVal = wc.InsertInfo[s];
                if (myVal != otherVal) return false;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Clones through the copy constructor, so InsertInfo is a separate dictionary, and then
        /// assigns a fresh Id.
        /// </summary>
        public override EntityPack Copy()
        {
            WhpaContact wc = new WhpaContact(this);
            wc.Id = Generator.NewId();

            return wc;
        }
    }
}
