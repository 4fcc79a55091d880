/*
 * Gathers lowercase name strings for text items: attribute, composite, propertied and property
 * text, and cross-reference text with its container. As static readonly fields they need no
 * instance, and an instance holds nothing.
 */
using System;

namespace Migration.Logic.IO
{
    public class CHS_TextNodes
    {
        /// <summary>
        /// constructor
        /// </summary>
        public CHS_TextNodes() { }
        public static readonly string Attribute = "attributetext";
        public static readonly string Composite = "compositetext";
        public static readonly string Propertied = "propertiedtext";
        public static readonly string PropertyText = "proptext";
        /// <summary>
        /// XRef text container
        /// </summary>
        public static readonly string ReferenceTextContainer = "xreftextcontainer";
        public static readonly string ReferenceText = "xreftext";
    }
}
