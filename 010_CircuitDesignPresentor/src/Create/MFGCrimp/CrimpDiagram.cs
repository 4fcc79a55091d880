/*
 * Keeps the inputs for a crimp diagram: a list of wire sub-records plus project, item and
 * part-number-revision strings. It also offers marker strings for wire text and a test for whether
 * a wire string carries either of two of those markers.
 */
using CircuitDesignPackage;
using System;
using System.Collections.Generic;
using System.Linq;
// using MogoUtils; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)

namespace CircuitDesignPresentor.Create.MFGCrimp
{
    public class CrimpDiagram
    {
        private List<WireSubRecordDX> SubList;
        private String _Project;
        private String _SItem;
        private String _PNumberRev;

        public CrimpDiagram(List<WireSubRecordDX> subList, String prj, String item, String ptnRev)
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


    public static class CrimpHelper 
    {
        public static String SldChar = "#";
        public static String SthChar = "%";
        public static String HvChar = "@";
        public static String SldChar2 = "(s)";

        /// <summary>
        /// Returns true when SldChar or SthChar appears anywhere in the text. HvChar and SldChar2
        /// play no part in this test. A null argument throws on the Contains call.
        /// </summary>
        public static bool isSpecialWire(String wireStr) 
        {
            return wireStr.Contains(SldChar) || wireStr.Contains(SthChar);
        }
    }
}
