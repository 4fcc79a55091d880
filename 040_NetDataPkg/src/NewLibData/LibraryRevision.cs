/*
 * Audit record for a library change: who acted, which action, when, a free description, and a list
 * of DetailInfo entries. Each DetailInfo gives an attribute's type and its value before and after,
 * all as strings.
 */
using System;
using System.Collections.Generic;

namespace NetDataPkg.NewLibData
{
    public class LibraryRevision
    {
       


        public LibraryRevision()
        {
            Author = string.Empty;
            Action = string.Empty;
            // new DateTime() equals DateTime.MinValue, so an unset Date reads as year 1 rather
            // than the current time.
            Date = new DateTime();

            DetailInfos = new List<DetailInfo>();
            Description = string.Empty;
        }

        /// <summary>
        /// 작업자의 Id
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// 엑션 : Insert, Modify, Delete
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// 엑션 시간
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Holds one entry per changed attribute of this revision and starts empty.
        /// </summary>
        public List<DetailInfo> DetailInfos { get; set; }

        public string Description { get; set; }
    }

    public class DetailInfo
    {
        public DetailInfo()
        {
            Action = string.Empty;
            Type = string.Empty;
            BeforeData = string.Empty;
            AfterData = string.Empty;
        }

        ///action is Alter or Insert or Delete, Update
        public string Action { get; set; }

        ///attr Id
        public string Type { get; set; }
        
        ///data
        public string BeforeData { get; set; }

        ///data
        public string AfterData { get; set; }
    }
}
