/*
 * Holds the descriptive fields of a circuit project plus two string-to-string maps, L_Projects and
 * DR_Projects. The constructor creates both maps empty and sets every string but one to an empty
 * value.
 */
using Lemonade;
using System;
using System.Collections.Generic;

namespace Migration.Logic.Container
{
    public class L_CircuitProject
    {
        public L_CircuitProject()
        {
            L_Projects = new Dictionary<string, string>();
            DR_Projects = new Dictionary<string, string>();
            Name = "";
            Category = "";
            Client = "";
            ProjectManager = "";
            ProjectAssistant = "";
            CarType = "";
            CreationDate = "";
        }

        public String Name
        {
            get;
            set;
        }

        public String Category
        {
            get;
            set;
        }

        public String Client
        {
            get;
            set;
        }

        public String ProjectManager
        {
            get;
            set;
        }

        public String ProjectAssistant
        {
            get;
            set;
        }

        /// <summary>
        /// The constructor never assigns this, so it starts as null while the other strings start
        /// empty.
        /// </summary>
        public String Description
        {
            get;
            set;
        }

        public String CreationDate
        {
            get;
            set;
        }

        public String CarType
        {
            get;
            set;
        }

        /// <summary>
        /// Keys and values are plain strings; nothing shown here gives either map a meaning beyond
        /// being created empty.
        /// </summary>
        public Dictionary<String, String> L_Projects
        {
            get;
            set;
        }

        public Dictionary<String, String> DR_Projects
        {
            get;
            set;
        }
    }
}
