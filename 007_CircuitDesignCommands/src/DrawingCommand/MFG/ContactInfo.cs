/*
 * Carries one contact found under a cavity: its schm, its contact entity, its figure on the text
 * layer, the id of the cavity it sits in, and one SpecInfo for each line child of the contact.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Connectivity;
using ZenbeNex;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class ContactInfo
    {
        public ContactInfo()
        {
            ParentId = String.Empty;
            SpecInfos = new List<SpecInfo>();
            Enty = null;
            Schm = null;
            Figure = null;
        }

        public string ParentId
        {
            get;
            set;
        }

        public List<SpecInfo> SpecInfos
        {
            get;
            set;
        }

        public WhpaContact Enty
        {
            get;
            set;
        }

        public SchmConn Schm
        {
            get;
            set;
        }

        public IFigure Figure
        {
            get;
            set;
        }
    }
}
