/*
 * Plain property bag describing a referenced external document: its type, number, change level,
 * file, location, format and creating system.
 */
namespace Lemonade.Core
{
    public class ExternalReference
    {
        public string DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        public string ChangeLevel { get; set; }
        public string FileName { get; set; }
        public string Location { get; set; }
        public string DataFormat { get; set; }
        public string CreatingSystem { get; set; }
    }
}
