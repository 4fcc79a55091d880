/*
 * Turns the attributes of XML elements into part objects, then joins those parts with lookup
 * tables to build DConnector and DWire records. Each Create...ByXml method reads only the
 * attributes of the reader's current node and returns null for a null reader. It copies a value
 * only when the attribute is present and non-empty, and numeric ones only when they parse, so
 * absent values keep the object's defaults. ConnectorComplete and WireComplete take lists of those
 * parts and resolve their id fields through the supplied dictionaries. A property stays unset
 * whenever its id is empty or has no entry in its map. The class keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using NetDataPkg;

namespace CADVizorLibrary.Helper
{
    public class XmlHelper
    {

        /// <summary>
        /// Reads attributes of the current element without moving the reader, so the caller
        /// positions and advances it. A missing attribute gives null from GetAttribute and is
        /// skipped like an empty one.
        /// </summary>
        public static Connectorpart CreateConnectorByXml(XmlTextReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            else
            {
                Connectorpart obj = new Connectorpart();

                string att1 = reader.GetAttribute("libraryobject_id");
                if (!string.IsNullOrEmpty(att1))
                    obj.libraryobject_id = att1; 
   
                string att2 = reader.GetAttribute("description");
                if (!string.IsNullOrEmpty(att2))
                    obj.description = att2;

                string att3 = reader.GetAttribute("librarymaterial_id");
                if (!string.IsNullOrEmpty(att3))
                    obj.librarymaterial_id = att3;

                // The partnumber attribute is stored in the series field, and ConnectorComplete
                // later copies series to DConnector.Series.
                string att4 = reader.GetAttribute("partnumber");
                if (!string.IsNullOrEmpty(att4))
                    obj.series = att4;

                string att5 = reader.GetAttribute("librarycomponenttype_id");
                if (!string.IsNullOrEmpty(att5))
                    obj.librarycomponenttype_id = att5;

                string att6 = reader.GetAttribute("librarycolor_id");
                if (!string.IsNullOrEmpty(att6))
                    obj.librarycolorid = att6;

                // cavityqt is parsed with the current culture; a missing or non-integer value such
                // as "12.5" fails TryParse and leaves cavityqt at its default.
                int ct;
                bool res0 = int.TryParse(reader.GetAttribute("cavityqt"), out ct);
                if (res0)
                    obj.cavityqt = ct;

                double weight;
                // The weight is parsed with the invariant culture, so "1.5" parses the same
                // whatever the local decimal separator is.
                bool res5 = double.TryParse(reader.GetAttribute("weight"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out weight);
                if (res5)
                    obj.weight = weight;
                
                return obj;
            }
        }

        /// <summary>
        /// Builds a Wirepart the same way as CreateConnectorByXml: empty or missing attributes
        /// leave defaults, and weight is parsed with the invariant culture.
        /// </summary>
        public static Wirepart  CreateWireByXml(XmlTextReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            else
            {
                Wirepart obj = new Wirepart();

                string att1 = reader.GetAttribute("libraryobject_id");
                if (!string.IsNullOrEmpty(att1))
                    obj.libraryobject_id = att1;

                string att9 = reader.GetAttribute("description");
                if (!string.IsNullOrEmpty(att9))
                    obj.description = att9;
   

                string att2 = reader.GetAttribute("librarymaterial_id");
                if (!string.IsNullOrEmpty(att2))
                    obj.librarymaterial_id = att2;

                string att3 = reader.GetAttribute("partnumber");
                if (!string.IsNullOrEmpty(att3))
                    obj.partnumber = att3;
 
                double weight;
                bool res5 = double.TryParse(reader.GetAttribute("weight"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out weight);
                if (res5)
                    obj.weight = weight;

                if (!string.IsNullOrEmpty(reader.GetAttribute("outsidediameter")))
                    obj.outsidediameter = Convert.ToDouble(reader.GetAttribute("outsidediameter"), CultureInfo.InvariantCulture);
                return obj;
            }

        }

        /// <summary>
        /// Copies only the id, colour and wire-spec id attributes; each is left at its default when
        /// missing or empty.
        /// </summary>
        public static Librarywire CreatelibrarywireByXml(XmlTextReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            else
            {
                Librarywire obj = new Librarywire();

                string att1 = reader.GetAttribute("librarywire_id");
                if (!string.IsNullOrEmpty(att1))
                    obj.librarywire_id = att1;


                string att2 = reader.GetAttribute("wirecolor");
                if (!string.IsNullOrEmpty(att2))
                    obj.wirecolor = att2;

                string att3 = reader.GetAttribute("librarywirespec_id");
                if (!string.IsNullOrEmpty(att3))
                    obj.librarywirespec_id = att3;


                return obj;

            }
        }


        /// <summary>
        /// Reads the material id and material code from the current element; a null reader gives
        /// null rather than an empty object.
        /// </summary>
        public static Librarymaterial CreateLibrarymaterialByXml(XmlTextReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            else
            {
                Librarymaterial obj = new Librarymaterial();

                string att1 = reader.GetAttribute("librarymaterial_id");
                if (!string.IsNullOrEmpty(att1))
                    obj.librarymaterial_id = att1;


                string att2 = reader.GetAttribute("materialcode");
                if (!string.IsNullOrEmpty(att2))
                    obj.materialcode = att2;

  
                return obj;

            }
        }


        /// <summary>
        /// csa is parsed with the invariant culture and AllowThousands, so "1,000.5" reads as
        /// 1000.5, and an unparsable or missing value leaves csa at its default.
        /// </summary>
        public static Librarywirespec CreateLibraryWirespecByXml(XmlTextReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            else
            {
                Librarywirespec obj = new Librarywirespec();

                string att1 = reader.GetAttribute("librarywirespec_id");
                if (!string.IsNullOrEmpty(att1))
                    obj.librarywirespec_id = att1;


                double csa;
                bool res5 = double.TryParse(reader.GetAttribute("csa"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out csa);
                if (res5)
                    obj.csa = csa;

  

                return obj;

            }
        }




        /// <summary>
        /// Produces one DConnector per part, in list order. libraryobject_id is the key for both
        /// the supplier and customer part-number maps, while the material, component-type and
        /// colour ids each key their own map. The maps are only read, and a key missing from a map
        /// leaves that property unset.
        /// </summary>
        public static List<DConnector> ConnectorComplete(List<Connectorpart>  connectorparts, Dictionary<string, string> supplierpartnumberMap, Dictionary<string, string> librarymaterialMap, Dictionary<string, string> librarycomponenttypeMap, Dictionary<string, string> customerpartnumberMap, Dictionary<string, string> librarycolorMap )
        {
            List<DConnector> res = new List<DConnector>();
           
            if (connectorparts.Count > 0)
            {               

                foreach ( Connectorpart p in connectorparts)
                {
                    DConnector n = new DConnector();

                    if (!string.IsNullOrEmpty(p.libraryobject_id))
                    {
                        n.Id = p.libraryobject_id;
                        if (supplierpartnumberMap.ContainsKey(p.libraryobject_id))    
                            n.SupplierNumber = supplierpartnumberMap[p.libraryobject_id];
                        if (customerpartnumberMap.ContainsKey(p.libraryobject_id))
                            n.BaseNumber = customerpartnumberMap[p.libraryobject_id];
                    }



                    if (!string.IsNullOrEmpty(p.librarymaterial_id))
                    {
                        if (librarymaterialMap.ContainsKey(p.librarymaterial_id))
                            n.Material = librarymaterialMap[p.librarymaterial_id];
                    }

                    if (!string.IsNullOrEmpty(p.librarycomponenttype_id))
                    {
                        if (librarycomponenttypeMap.ContainsKey(p.librarycomponenttype_id))
                            n.GenderCode = librarycomponenttypeMap[p.librarycomponenttype_id];
                    }


                    if (!string.IsNullOrEmpty(p.librarycolorid))
                    {
                        if (librarycolorMap.ContainsKey(p.librarycolorid))
                            n.Color = librarycolorMap[p.librarycolorid];
                    }

                    if (!string.IsNullOrEmpty(p.description))
                        n.Description = p.description;

                    if (!string.IsNullOrEmpty(p.series))
                        n.Series = p.series;

                    
                    // cavityqt and weight are already numbers. They are turned into text and
                    // parsed back, with the current culture both ways, before assignment, so a
                    // cavityqt of 12 becomes NumberOfCavities 12.
                    int cavt;
                    bool res5 = int.TryParse(p.cavityqt.ToString(), out cavt);
                    if (res5)
                        n.NumberOfCavities = cavt;

                    double weight;
                    bool res6 = double.TryParse(p.weight.ToString(), out weight);
                    if (res6)
                        n.Weight = weight;

                    res.Add(n);
                }
            }

            return res;
        }



        /// <summary>
        /// Produces one DWire per part. libraryobject_id is the key for the supplier map, whose
        /// value goes to Material, and for librarywireMap, whose pair gives a wire-spec id first
        /// and a slash-separated colour string second.
        /// </summary>
        public static List<DWire> WireComplete(List<Wirepart> wireparts, Dictionary<string, string> supplierpartnumberMap, Dictionary<string, string> librarymaterialMap, Dictionary<string, Lemonade.Pair<string, string>> librarywireMap,  Dictionary<string, double> librarywirespecMap)
        {
            List<DWire> res = new List<DWire>();

            if (wireparts.Count > 0)
            {

                foreach (Wirepart p in wireparts)
                {
                    DWire n = new DWire();

                    bool iskipped = false;

                    if (!string.IsNullOrEmpty(p.libraryobject_id))
                    {
                        n.Id = p.libraryobject_id;
                        if (supplierpartnumberMap.ContainsKey(p.libraryobject_id))
                            n.Material = supplierpartnumberMap[p.libraryobject_id];

                        if (librarywireMap.ContainsKey(p.libraryobject_id))
                        {
                            Lemonade.Pair<string, string> item1 = librarywireMap[p.libraryobject_id];

                            // Each segment of the colour string overwrites Color except "-", so
                            // the last non-dash segment wins: "RD/BK" gives "BK", "RD/-" gives
                            // "RD", and "-" leaves Color unset.
                            string[] items = item1.SecondItem.Split('/');
                            foreach (string it in items)
                            {
                                if( it == "-")
                                    continue; 

                                n.Color = it; 
                            }

                            // The pair's first item is looked up in librarywirespecMap to get the
                            // cross-section area: a spec id mapped to 0.35 sets CrossSectionArea
                            // to 0.35, and a spec id with no entry leaves it unset.
                            if (librarywirespecMap.ContainsKey(item1.FirstItem))
                                n.CrossSectionArea = librarywirespecMap[item1.FirstItem]; 
                        }


                        
                    }



                    // The part number, not a description attribute, becomes the DWire description.
                    if (!string.IsNullOrEmpty(p.partnumber))
                        n.Description = p.partnumber;



                    double weight;
                    bool res6 = double.TryParse(p.weight.ToString(), out weight);
                    if (res6)
                        n.Weight = weight;

                    // outsidediameter goes through the same text round trip as weight before it is
                    // set on OutsideDiameter.
                    double outsidiameter;
                    bool res8 = double.TryParse(p.outsidediameter.ToString(), out outsidiameter);
                    if (res8)
                        n.OutsideDiameter = outsidiameter;

                    if (iskipped == false)
                    {
                        res.Add(n);                        
                    }

                    
                }
            }

            return res;
        }


    }
}
