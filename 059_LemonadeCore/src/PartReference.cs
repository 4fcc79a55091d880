/*
 * Carries five string values describing a part as plain auto-properties, with no validation,
 * defaults or links between them. Each stays null until set, and any text, including empty, is
 * kept as given.
 */
using System;
// using LemonadeCollectionHelper; (no file declares this namespace)

namespace Lemonade.Core
{
    public class PartReference
    {
        public string PartNumber
        {
            get;
            set;
        }

        public string CompanyName
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }

        public string Discription
        {
            get;
            set;
        }

        public string Abbreviation
        {
            get;
            set;
        }
    }
}
