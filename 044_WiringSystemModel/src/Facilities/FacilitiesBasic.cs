/*
 * Holds one facility record as a MongoRepository entity in which every field is a string,
 * including price, quantity and the audit dates. The parameterless constructor gives a record a
 * fresh Id and empty text. The copy constructor takes over every field, including Id. Equals
 * compares only the descriptive fields.
 */
using MongoDB.Bson;
using MongoRepository;
using System;

namespace WiringSystem.Model.Facilities
{
    /// <summary>
    /// Implements IEntity through the string Id property, which the parameterless constructor fills
    /// with a new ObjectId.
    /// </summary>
    public class FacilitiesBasic : IEntity
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public string CategoryOne { get; set; }
        public string CategoryTwo { get; set; }
        public string Name { get; set; }
        public string InternalName { get; set; }
        public string Alias { get; set; }
        public string Description { get; set; }
        public string Price { get; set; }
        public string Manufacturer { get; set; }
        public string Quantity { get; set; }
        public string Remarks { get; set; }
        public string Code { get; set; }
        public string ItemCode { get; set; }
        public string UniqueKey { get; set; }
        public string CreationDate { get; set; }
        public string CreationUser { get; set; }
        public string ChangeDate { get; set; }
        public string ChangeUser { get; set; }

        public FacilitiesBasic()
        {
            // Each default-built record gets its own newly generated ObjectId in string form, and
            // every other field starts as an empty string, so a new record never carries null
            // text.
            Id = ObjectId.GenerateNewId().ToString();
            Type = string.Empty;
            SubType = string.Empty;
            CategoryOne = string.Empty;
            CategoryTwo = string.Empty;
            Name = string.Empty;
            InternalName = string.Empty;
            Alias = string.Empty;
            Description = string.Empty;
            Price = string.Empty;
            Manufacturer = string.Empty;
            Quantity = string.Empty;
            Remarks = string.Empty;
            Code = string.Empty;
            ItemCode = string.Empty;
            UniqueKey = string.Empty;
            CreationDate = string.Empty;
            CreationUser = string.Empty;
            ChangeDate = string.Empty;
            ChangeUser = string.Empty;
        }

        public FacilitiesBasic(FacilitiesBasic fb)
        {
            // Id is copied as well, so the copy points at the same stored record rather than
            // minting a new key; the strings themselves are immutable, so sharing them with the
            // source cannot change it.
            Id = fb.Id;
            Type = fb.Type;
            SubType = fb.SubType;
            CategoryOne = fb.CategoryOne;
            CategoryTwo = fb.CategoryTwo;
            Name = fb.Name;
            InternalName = fb.InternalName;
            Alias = fb.Alias;
            Description = fb.Description;
            Price = fb.Price;
            Manufacturer = fb.Manufacturer;
            Quantity = fb.Quantity;
            Remarks = fb.Remarks;
            Code = fb.Code;
            ItemCode = fb.ItemCode;
            UniqueKey = fb.UniqueKey;
            CreationDate = fb.CreationDate;
            CreationUser = fb.CreationUser;
            ChangeDate = fb.ChangeDate;
            ChangeUser = fb.ChangeUser;
        }

        /// <summary>
        /// Compares fourteen fields, from Type through ItemCode, with ordinal string inequality and
        /// stops at the first difference, so "10" and "10.0" in Price count as different. Id,
        /// UniqueKey and the creation and change audit fields are skipped, so a record and an
        /// edited copy with a new ChangeUser still compare equal. A null argument throws on the
        /// first comparison. This overload does not replace object.Equals.
        /// </summary>
        public bool Equals(FacilitiesBasic fb)
        {
            if (Type != fb.Type) return false;
            else if (SubType != fb.SubType) return false;
            else if (CategoryOne != fb.CategoryOne) return false;
            else if (CategoryTwo != fb.CategoryTwo) return false;
            else if (Name != fb.Name) return false;
            else if (InternalName != fb.InternalName) return false;
            else if (Alias != fb.Alias) return false;
            else if (Description != fb.Description) return false;
            else if (Price != fb.Price) return false;
            else if (Manufacturer != fb.Manufacturer) return false;
            else if (Quantity != fb.Quantity) return false;
            else if (Remarks != fb.Remarks) return false;
            else if (Code != fb.Code) return false;
            else if (ItemCode != fb.ItemCode) return false;
            else return true;
        }
    }    
}
