// using LemonadeCollectionHelper; (no file declares this namespace)

namespace Lemonade.Core
{
    /// <summary>
    /// Holds seven independent string descriptors of an external item. Each is an unvalidated
    /// auto-property that stays null until assigned, so readers must allow for null or empty
    /// values.
    /// </summary>
    public class ExternalReference
    {
        public string DocumentType
        {
            get;
            set;
        }

        public string DocumentNumber
        {
            get;
            set;
        }

        /// <summary>
        /// ChangeLevel is plain text, so it has no numeric range or ordering check.
        /// </summary>
        public string ChangeLevel
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }

        public string Location
        {
            get;
            set;
        }
        
        public string DataFormat
        {
            get;
            set;
        }

        public string CreatingSystem
        {
            get;
            set;
        }
    }
}
