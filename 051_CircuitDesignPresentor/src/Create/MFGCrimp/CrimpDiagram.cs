/*
 * Keeps a list of wire sub-records along with project, item and part-number-revision strings,
 * which its constructor stores in private fields for Create.
 */
using ZenbeNex.Kernel;
using CircuitDesignPackage.Document;
using ZenbeNex;
using System.Collections.Generic;
using Rectangle2D = Lemonade.Geometry.Rectangle2D;
using Lemonade.Mathmatics;
using Lemonade;
using NetDataPkg.NewLibData;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity.MFG;


namespace CircuitDesignPresentor.Create.MFGCrimp
{
    public class CrimpDiagram
    {      
        List<WireSubRecordDX> SubList;
        string _Project;
        string _SItem;
        string _PNumberRev;       

        /// <summary>
        /// Stores the list reference as given, so later changes to the caller's list are seen
        /// through SubList.
        /// </summary>
        public CrimpDiagram(List<WireSubRecordDX> subList,string prj,string item,string ptnRev)
        {
            SubList = subList;
            _Project = prj;
            _SItem = item;
            _PNumberRev = ptnRev;
        }
        public void Create()
        {
        }
    }
}
