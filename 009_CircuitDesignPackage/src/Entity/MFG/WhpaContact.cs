/*
 * Holds manufacturing contact data for a cavity (connection name, material, cross-section, colour,
 * adjusted length, direction and extra insert key/value pairs) on top of EntityPack, with each
 * property tagged for MsgPack serialization. The default constructor fills empty values and a
 * fixed Type code, while the copy constructor takes another contact's values into a new
 * dictionary. Copy builds on the copy constructor to give a clone with a fresh Id. Equals compares
 * all of these contact properties and then defers to the base comparison.
 */
using System;
using System.Collections.Generic;
// using MongoRepositorty; (no file declares this namespace)
using Lemonade;
using System.Drawing;
// using CircuitDesignPackage.Core.Function; (no file declares this namespace)
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity.MFG
{
    public class WhpaContact : EntityPack
    {

        public WhpaContact()
        {
            this.CavityNumber = "";
            this.ConnectionName = "";
            this.Material = "";
            this.Csa = "";
            this.Color = "";
            this.AdjLen = 0;
            this.Direction = string.Empty;
            this.InsertInfo = new Dictionary<string, string>();
            // Every new contact gets this fixed Type code; the copy constructor carries over the
            // source's value instead.
            this.Type = -6000;

        }
        public WhpaContact(WhpaContact wc) : base(wc)
        {
            this.CavityNumber = wc.CavityNumber;
            this.ConnectionName  = wc.ConnectionName;
            this.Material =  wc.Material;
            this.Csa = wc.Csa;
            this.Color = wc.Color;
            this.AdjLen = wc.AdjLen;
            this.Direction = wc.Direction;
            // A new dictionary is created before DictionaryUtil.Copy is given both, so the copy
            // and the source hold separate InsertInfo instances.
            this.InsertInfo = new Dictionary<string, string>();
            DictionaryUtil.Copy(InsertInfo, wc.InsertInfo);
            this.Type = wc.Type;
        }

        string fCavityNumber;
        string fConnectionName;//"90980-12345" 일단 string으로 했음. 
        string fMaterial; // "SWPM-18SUS"
        string fCsa; // or CSA
        string fColor;

        int fAdjLen;

        string fDirection;
        Dictionary<string, string> fInsertInfo;


        /// <summary>
        /// The integer keys 14 to 21 identify these properties in the MsgPack stream, so
        /// renumbering one makes previously serialized contacts load into the wrong property.
        /// </summary>
        [MessagePackMember(14)]
        public string CavityNumber { get => fCavityNumber; set => fCavityNumber = value; }
        [MessagePackMember(15)]
        public string ConnectionName { get => fConnectionName; set => fConnectionName = value; }
        [MessagePackMember(16)]
        public string Material { get => fMaterial; set => fMaterial = value; }
        [MessagePackMember(17)]
        public string Csa { get => fCsa; set => fCsa = value; }
        [MessagePackMember(18)]
        public string Color { get => fColor; set => fColor = value; }
        [MessagePackMember(19)]
        public int AdjLen { get => fAdjLen; set => fAdjLen = value; }
        [MessagePackMember(20)]
        public string Direction { get => fDirection; set => fDirection = value; }
        [MessagePackMember(21)]
        public Dictionary<string, string> InsertInfo { get => fInsertInfo; set => fInsertInfo = value; }
        public override bool Equals(object obj)
        {
            WhpaContact other = obj as WhpaContact;
            if (other == null) return false;
            if (this.CavityNumber != other.CavityNumber) return false;
            if (this.ConnectionName != other.ConnectionName) return false;
            if (this.Material != other.Material) return false;
            if (this.Csa != other.Csa) return false;
            if (this.Color != other.Color) return false;
            if (this.AdjLen != other.AdjLen) return false;
            if (this.Direction != other.Direction) return false;
            // Key counts must match, and every key of the other contact must map to the same value
            // here.
            if (this.InsertInfo.Count != other.InsertInfo.Count) return false;
            // Because the counts already match, finding each of the other's keys here with an
            // equal value proves both dictionaries hold the same pairs; for example {a:1} against
            // {b:1} fails at ContainsKey.
            foreach (string key in other.InsertInfo.Keys)
            {
                if (!this.InsertInfo.ContainsKey(key)) return false;
                string v1 = this.InsertInfo[key];
                string v2 = other.InsertInfo[key];
                if (v1 != v2) return false;
            }
            return base.Equals(obj);
        }

        public override EntityPack Copy()
        {
            WhpaContact cpy = new WhpaContact(this);
            // A fresh Id from Generator replaces whatever Id the copy constructor set, so the
            // clone is a separate entity rather than a second reference to the source's Id.
            cpy.Id = Generator.NewId();
            return cpy;
        }
    }
}
