/*
 * Holds five text attributes (id, name, value, quantity and value type) as a plain mutable record
 * whose properties each read and write one backing field.
 */
using System;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class AdditionalProperties
    {
        string _id;
        string _name;
        string _value;
        string _qty;
        string _valType;

        /// <summary>
        /// All properties start as empty strings, not null; setters do no checking, so null can
        /// still be assigned later.
        /// </summary>
        public AdditionalProperties()
        {
            Id = string.Empty;
            Name = string.Empty;
            Val = string.Empty;
            Qty = string.Empty;
            ValType = string.Empty;
        }

        public String Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public String Val
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Quantity is stored as text, so callers must parse it themselves.
        /// </summary>
        public String Qty
        {
            get { return _qty; }
            set { _qty = value; }
        }

        public String ValType
        {
            get { return _valType; }
            set { _valType = value; }
        }
    }
}
