/*
 * Describes one child of a contact schm: the child's schm, its figure (or the contact's own figure
 * when the child has none on the text layer), and the tag the contact stores for that child.
 */
using System;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity.MFG;

namespace CircuitDesignCommands.DrawingCommand.MFG
{
    public class SpecInfo
    {
        public SpecInfo()
        {
            Schm = null;
            Figure = null;
            Tag = String.Empty;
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

        public string Tag
        {
            get;
            set;
        }
    }
}
