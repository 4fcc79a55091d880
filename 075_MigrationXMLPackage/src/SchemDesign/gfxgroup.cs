/*
 * Groups drawing primitives into a single container, with one list per shape kind: texts, lines,
 * polygons, circles, arcs, polylines and rectangles. The lists are independent of each other, and
 * no order or link between them is kept. Readers enumerate each list on its own.
 */
using System.Collections.Generic;
using Migration.XMLPackage.XmlModel;

namespace Migration.XMLPackage.SchemDesign
{
    public class gfxgroup
    {
        #region ---Òôº¬ÊôÐÔ---
        private List<propertiedtext> _text;
        private List<xmlLine> _line;
        private List<xmlpolygon> _polygon;
        private List<xmlcircle> _circle;
        private List<xmlarc> _Arc;
        private List<xmlpolyline> _polyline;
        private List<xmlRectangle> _rectangle;

        public List<propertiedtext> text
        {
            get { return _text; }
            set { _text = value; }
        }
        public List<xmlLine> line
        {
            get { return _line; }
            set { _line = value; }
        }
        public List<xmlpolygon> polygon
        {
            get { return _polygon; }
            set { _polygon = value; }
        }
        public List<xmlcircle> circle
        {
            get { return _circle; }
            set { _circle = value; }
        }
        public List<xmlarc> Arc
        {
            get { return _Arc; }
            set { _Arc = value; }
        }
        public List<xmlpolyline> polyline
        {
            get { return _polyline; }
            set { _polyline = value; }
        }
        public List<xmlRectangle> rectangle
        {
            get { return _rectangle; }
            set { _rectangle = value; }
        }
        #endregion
        /// <summary>
        /// Each list starts empty rather than null, so a group with no shapes of some kind still
        /// returns an empty list that can be enumerated.
        /// </summary>
        public gfxgroup()
        {
            text = new List<propertiedtext>();
            line = new List<xmlLine>();
            circle = new List<xmlcircle>();
            Arc = new List<xmlarc>();
            polygon = new List<xmlpolygon>();
            polyline = new List<xmlpolyline>();
            rectangle = new List<xmlRectangle>();
        }
    }
}
