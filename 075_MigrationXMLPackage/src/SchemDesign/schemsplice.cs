/*
 * Holds one splice element of a schematic as a mutable data record: its position, visibility,
 * transform text, connection reference, pins keyed by string, attribute texts and a circle. The
 * constructor gives every field a starting value: empty strings, zero coordinates, false, new
 * empty collections and a new circle. Until a setter assigns null, no getter returns null. The
 * properties pass values straight through with no checks.
 */
using System.Collections.Generic;

namespace Migration.XMLPackage.SchemDesign
{
    public class schemsplice
    {
        public schemsplice()
        {
            id = "";
            y = 0;
            x = 0;
            visibility = false;
            transform = "";
            connref = "";
            this.list_attText = new List<attributetext>();
            this.list_pin = new Dictionary<string, schempin>();
            this.circle = new xmlcircle();
        }

        private string m_id;

        public string id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        private double m_y;

        public double y
        {
            get { return m_y; }
            set { m_y = value; }
        }

        private double m_x;

        public double x
        {
            get { return m_x; }
            set { m_x = value; }
        }

        private bool m_visibility;

        public bool visibility
        {
            get { return m_visibility; }
            set { m_visibility = value; }
        }

        private string m_transform;

        public string transform
        {
            get { return m_transform; }
            set { m_transform = value; }
        }

        private string m_connref;

        public string connref
        {
            get { return m_connref; }
            set { m_connref = value; }
        }

        /// <summary>
        /// Pins are looked up by their string key. Dictionary.Add throws on a duplicate key, while
        /// the indexer silently replaces the earlier pin.
        /// </summary>
        private Dictionary<string, schempin> m_list_pin;

        public Dictionary<string, schempin> list_pin
        {
            get { return m_list_pin; }
            // Assigning here swaps the whole dictionary reference, so code still holding the old
            // dictionary no longer sees this splice's pins.
            set { m_list_pin = value; }
        }

        private List<attributetext> m_list_attText;

        public List<attributetext> list_attText
        {
            get { return m_list_attText; }
            set { m_list_attText = value; }
        }

        private xmlcircle m_circle;

        public xmlcircle circle
        {
            get { return m_circle; }
            set { m_circle = value; }
        }
    }
}
