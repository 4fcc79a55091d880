/*
 * Connector record that extends DPart with a gender code, sub-part ids, a cavity count and a
 * symbol flag. After the base constructor fills the shared part fields, these start as empty, zero
 * or false.
 */
using System;
using System.Collections.Generic;

namespace NetDataPkg
{    
    /// <summary>
    /// Connector Data Object
    /// </summary>
    public class DConnector : DPart
    {
        public DConnector()
            :base()
        {
            this.GenderCode = "";
            this.SubPartIds = new List<string>();
            this.NumberOfCavities = 0;
            this.ExistSymbol = false;
        }
               
        public virtual string GenderCode { get; set; }        
        
        public virtual List<string> SubPartIds { get; set; }

        public virtual int NumberOfCavities { get; set; }

        public virtual bool ExistSymbol { get; set; }
    }
}
