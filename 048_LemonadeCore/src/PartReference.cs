/*
 * Property bag identifying a part by number, company, version, description text and abbreviation.
 */
namespace Lemonade.Core
{
    public class PartReference
    {
        public string PartNumber { get; set; }
        public string CompanyName { get; set; }
        public string Version { get; set; }
        public string Discription { get; set; }
        public string Abbreviation { get; set; }
    }
}
