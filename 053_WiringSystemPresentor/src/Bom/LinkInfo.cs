/*
 * Holds a link's id, number and category as settable properties; the parameterless constructor
 * gives an empty id, zero and LinkCategory.Joint.
 */
using System.Xml.Serialization;
namespace WiringSystem.Presentor.Bom
{
    public class LinkInfo
    {   
        public LinkInfo(string id,int number,LinkCategory linkCatg)
        {
            Id = id;
            Number = number;     
            LinkCategory=linkCatg;
        }

        public LinkInfo() : this("",0,LinkCategory.Joint)
        {}

        public string Id { get; set; }
        public int Number { get; set; }
        public LinkCategory LinkCategory { get; set; }        
    }
}
