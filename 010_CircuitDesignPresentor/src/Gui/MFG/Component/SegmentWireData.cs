/*
 * Holds one wire segment's attributes as a plain mutable record. It has eleven string properties,
 * each a get/set pair over its own private field. There is no validation, conversion or default,
 * so every value stays null until it is assigned.
 */
using System.Resources;
// using Lemonade.CoderDecorder; (no file declares this namespace)
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class SegmentWireData
    {
        /// <summary>
        /// Every field is a string, so values that look numeric, such as OutsideDiameter, are kept
        /// exactly as given. Callers must parse them before doing any arithmetic.
        /// </summary>
        private string item;
        private string wire;
        private string mat;
        private string squa;
        private string col;
        private string from_Conn;
        private string to_Conn;
        private string len;
        private string opt;
        private string wireType;
        private string outsideDiameter;

        public string Item
        {
            get { return item; }
            set { item = value; }
        }
                    
        public string Wire
        {
            get { return wire; }
            set { wire = value; }
        }
                    
        public string Mat
        {
            get { return mat; }
            set { mat = value; }
        }
                    
        public string Squa
        {
            get { return squa; }
            set { squa = value; }
        }
                    
        public string Col
        {
            get { return col; }
            set { col = value; }
        }
                    
        /// <summary>
        /// From_Conn and To_Conn are set independently. Nothing checks that both are present or
        /// that they differ.
        /// </summary>
        public string From_Conn
        {
            get { return from_Conn; }
            set { from_Conn = value; }
        }
                    
        public string To_Conn
        {
            get { return to_Conn; }
            set { to_Conn = value; }
        }
                    
        public string Len
        {
            get { return len; }
            set { len = value; }
        }
                    
        public string Opt
        {
            get { return opt; }
            set { opt = value; }
        }
                    
        public string WireType
        {
            get { return wireType; }
            set { wireType = value; }
        }
                    
        /// <summary>
        /// Setters accept null or empty strings without complaint.
        /// </summary>
        public string OutsideDiameter
        {
            get { return outsideDiameter; }
            set { outsideDiameter = value; }
        }
    }
}
