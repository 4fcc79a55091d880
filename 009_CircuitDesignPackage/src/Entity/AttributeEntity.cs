/*
 * Holds one attribute as text: a value, an Id, a quantity string and an AttributeType, along with
 * static helpers that check whether a text fits a type and give each type's default text.
 */
using System;

using MongoDB.Bson.Serialization.Attributes;

// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Entity;

using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Entity
{
    public class AttributeEntity 
    {
        /// <summary>
        /// Defaults to a String attribute with an empty Id, value and quantity.
        /// </summary>
        public AttributeEntity()
            : this(string.Empty, AttributeType.String)
        {            
        }

        public AttributeEntity(string val, AttributeType type)
        {
            this.Id = string.Empty;
            this.Value = val;
            this.Qty = string.Empty;
            this.Type = type;
        }

        public AttributeEntity(string id, string val, string qty, AttributeType type)
        {
            this.Id = id;
            this.Value = val;
            this.Qty = qty;
            this.Type = type;
        }

        /// <summary>
        /// Keeps the same Id, so the copy duplicates every field.
        /// </summary>
        public AttributeEntity Copy()
        {
            return new AttributeEntity(Id, Value, Qty, Type);
        }

        #region Properties
        public string Id { get; set; }
        public string Value { get; set; }
        public string Qty { get; set; }
        
        public AttributeType Type { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Only Decimal, Integer and Bool are parsed; any other type accepts every value, null
        /// included. For example "1.5" passes as Decimal but fails as Integer, and double.TryParse
        /// here follows the current culture's number format.
        /// </summary>
        public static bool IsProperValue(AttributeType at, string val)
        {
            bool isPure = true;
            switch (at)
            {
                case AttributeType.Decimal:
                    double number = 0;
                    isPure = double.TryParse(val, out number);
                    break;

                case AttributeType.Integer:
                    int integer = 0;
                    isPure = int.TryParse(val, out integer);
                    break;

                case AttributeType.Bool:
                    bool boolean = false;
                    isPure = bool.TryParse(val, out boolean);
                    break;

                default: break;
            }

            return isPure;
        }

        /// <summary>
        /// Each default passes IsProperValue for its own type: "0" parses as both double and int,
        /// and "true" parses as bool.
        /// </summary>
        public static string DefaultValue(AttributeType at)
        {
            switch (at)
            {
                case AttributeType.Decimal :
                    return "0";

                case AttributeType.Integer :
                    return "0";

                case AttributeType.Bool :
                    return "true";

                default : 
                    return string.Empty;
            }
        }

        #endregion
    }
}
