// Written from its caller (003_CADVizorLibrary XmlHelper) because no file of the tree declares it:
// the fields XmlHelper reads from and writes to, named after the XML attributes they hold.
namespace CADVizorLibrary.Helper
{
    /// <summary>
    /// One connector element of a library XML export (libraryobject_id, partnumber, cavity count …).
    /// </summary>
    public class Connectorpart
    {
        public string libraryobject_id;
        public string description;
        public string librarymaterial_id;
        public string series;
        public string librarycomponenttype_id;
        public string librarycolorid;
        public int cavityqt;
        public double weight;
    }
}
