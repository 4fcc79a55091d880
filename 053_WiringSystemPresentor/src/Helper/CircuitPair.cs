/*
 * Holds two circuit references plus option expressions, a length, a routable flag, and the segment
 * and node ids along a route.
 */
using System.Collections.Generic;
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;


namespace WiringSystem.Presentor.Helper
{
    public class CircuitPair
    {
        /// <summary>
        /// Defaults are empty lists, zero length and Routable true, so the Copy loops work on a
        /// fresh pair.
        /// </summary>
        public CircuitPair()
        {
            FirstCircuitReference = new CircuitReference();
            SecondCircuitReference = new CircuitReference();
            OptionExpressions = new List<string>();
            Length = 0.0;
            Routable = true;
            SegmentIdList = new List<string>();
            NodeIdList = new List<string>();
        }

        /// <summary>
        /// The three lists are copied item by item into new lists, so later edits to one pair's
        /// lists leave the other's alone. Both CircuitReference objects are shared rather than
        /// duplicated, so changes made to them show in both pairs.
        /// </summary>
        public CircuitPair Copy()
        {
            var copy = new CircuitPair();

            copy.FirstCircuitReference = FirstCircuitReference;
            copy.SecondCircuitReference = SecondCircuitReference;
            foreach (var item in OptionExpressions)            
            {
                copy.OptionExpressions.Add(item);
            }
            foreach (var item in SegmentIdList)
            {
                copy.SegmentIdList.Add(item);
            }
            foreach (var item in NodeIdList)
            {
                copy.NodeIdList.Add(item);
            }

            copy.Length = Length;
            copy.Routable = Routable;

            return copy;
        }
        public CircuitReference FirstCircuitReference { get; set; }

        public CircuitReference SecondCircuitReference { get; set; }

        public List<string> OptionExpressions { get; set; }

        // 투명전선 대응
        public double Length { get; set; }
        public bool Routable { get; set; }        
        public List<string> SegmentIdList { get; set; }
        public List<string> NodeIdList { get; set; }
    }
}
