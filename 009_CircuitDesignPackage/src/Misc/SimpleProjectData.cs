/*
 * Holds a project's Id, Name and Rev as plain settable strings, with no checks.
 */
using System;

namespace CircuitDesignPackage.Misc
{
    public class SimpleProjectData
    {
        #region Properties

        public String Id { get; set; }
        public String Name { get; set; }
        public String Rev { get; set; }

        #endregion
    }
}
