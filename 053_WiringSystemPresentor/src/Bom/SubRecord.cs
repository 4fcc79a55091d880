/*
 * Holds one row of a wire sub list: identity strings, lengths, twist settings, bind symbols, left
 * and right contact records, and a list of mid-strip junctions. Derived properties classify the
 * wire from the joint and multibind numbers on its two contacts and from its mid strips, and
 * flatten the variable-length lists into fixed-size arrays. Init returns the record to a blank
 * state in place, so one instance can be filled again.
 */
using System;
using System.Collections.Generic;

namespace WiringSystem.Presentor.Bom
{
    public class SubRecord
    {
        /// <summary>
        /// Sizes LongBindSymbols; with seven slots numbered 0 to 6, the default middle position 3
        /// is the centre slot.
        /// </summary>
        public const int TotalSymbolSlots = 7; // see also DefaultMiddleSymbolPosition
        public const int DefaultMiddleSymbolPosition = 3; // see also TotalSymbolSlots
        public SubRecord()
        {
            SubNumber = "";
            WireCode = "";
            PairNumber = "";
            HVPairNumber = "";
            CircuitName = "";
            Material = "";
            Color = "";
            ShortBindSymbol = "";
            OptionCode = "";
            GroupNo = "";
            // Created as seven null entries; Init later sets each slot to an empty string.
            LongBindSymbols = new string[TotalSymbolSlots];
            Square = 0.0;
            OnDrawingLength = 0.0;
            ActualLengthAdjustment = 0.0;
            ActualLength = 0.0;
            JointStripLength = 0.0;
            TwistLength = 0.0;
            DRI = 0.0;
            TEN = 0.0;
            TwistLengthAfter = 0.0;
            TwistLengthBefore = 0.0;
            TwistHoldLeft = 0.0;
            TwistHoldRight = 0.0;
            CoreType = CoreType.General;
            MidStrips = new List<WireStripJunctionInfo>();
            RelateCicuitNames = new List<string>();
            // Both contact records are created here and are never null afterwards, which the link
            // counting and classification properties rely on.
            Left = new ContactRecord();
            Right = new ContactRecord();
            RouteNumber = 0;
            numOfCores = 0;
        }

        public string SubNumber { get; set; }
        public string WireCode { get; set; }
        public string PairNumber { get; set; }
        public string HVPairNumber { get; set; }
        public string CircuitName { get; set; }
        public string Material { get; set; }
        public string Color { get; set; }
        public string OptionCode { get; set; }
        public string GroupNo { get; set; }
        public string ShortBindSymbol { get; set; }
        public string[] LongBindSymbols { get; set; }
        public double Square { get; set; }
        public double OnDrawingLength { get; set; }
        public double ActualLengthAdjustment { get; set; }
        public double ActualLength { get; set; }
        public double TwistLength { get; set; } // neglect because it's RECEIVE length
        public double JointStripLength { get; set; }
        public double DRI { get; set; }
        public double TEN { get; set; }
        public double TwistLengthAfter { get; set; }
        public double TwistLengthBefore { get; set; }
        public double TwistHoldLeft { get; set; }
        public double TwistHoldRight { get; set; }

        public int RouteNumber { get; set; }
        public int numOfCores { get; set; }

        //bus wire
        public CoreType CoreType { get; set; }





        public List<String> RelateCicuitNames { get; set; }
        /// <summary>
        /// Pads or truncates the related circuit names to five entries. For example, two names give
        /// [a, b, "", "", ""], and names after the fifth are dropped. With no names, the early
        /// return gives five null entries instead of empty strings.
        /// </summary>
        public string[] RelateCircuitNameArray
        {
            get
            {
                var wireNames = new string[5];
                if (RelateCicuitNames.Count == 0) return wireNames;

                //initialize wire names
                for (var i = 0; i < 5; i++)
                {
                    wireNames[i] = "";
                }

                int length = RelateCicuitNames.Count > 5 ? 5 : RelateCicuitNames.Count;
                for (var i = 0; i < length; i++)
                {
                    wireNames[i] = RelateCicuitNames[i];
                }
                return wireNames;
            }
        }


        // Relay Device - because actual cable length is measured from body to body
        public List<WireStripJunctionInfo> MidStrips { get; set; }

        /// <summary>
        /// Truncates each mid strip length to an int and places it in a fixed four-slot array;
        /// unused slots stay 0. A precondition is at most four mid strips, because the array has
        /// four slots.
        /// </summary>
        public int[] MidStripLengthArray
        {
            get
            {
                var lens = new int[4];
                var length = MidStrips.Count;

                for (var i = 0; i < length; i++)
                {
                    lens[i] = (int)MidStrips[i].Length;
                }

                return lens;
            }
        }

        /// <summary>
        /// Follows the same four-slot layout as MidStripLengthArray, but holds joint numbers; slots
        /// without a strip stay 0.
        /// </summary>
        public int[] MidStripJointNumberArray
        {
            get
            {
                var lens = new int[4];
                var length = MidStrips.Count;

                for (var i = 0; i < length; i++)
                {
                    lens[i] = MidStrips[i].JointNumber;
                }
                return lens;
            }
        }

        public ContactRecord Left { get; set; }

        public ContactRecord Right { get; set; }

        // Initialize
        public void Init()
        {
            SubNumber = "";
            WireCode = "";
            PairNumber = "";
            CircuitName = "";
            Material = "";
            Color = "";
            OptionCode = "";
            ShortBindSymbol = "";
            for (var i = 0; i < TotalSymbolSlots; i++)
            {
                LongBindSymbols[i] = ""; 
            }
            Square = 0.0;
            OnDrawingLength = 0.0;
            ActualLengthAdjustment = 0.0;
            ActualLength = 0.0;
            TwistLength = 0.0;
            JointStripLength = 0.0;
            TwistLengthAfter = 0.0;
            TwistLengthBefore = 0.0;
            DRI = 0.0;
            TEN = 0.0;
            TwistHoldLeft = 0.0;
            TwistHoldRight = 0.0;

            MidStrips.Clear();
            RelateCicuitNames.Clear();
            Left.Init();
            Right.Init();
            RouteNumber = 0;
            numOfCores = 0;
        }
        /// <summary>
        /// Counts one link per mid strip plus one for each positive joint or multibind number on
        /// either side. For example, two mid strips, a left joint and a right multibind give 4.
        /// </summary>
        public int TotalLinks
        {
            get
            {
                var n = MidStrips.Count;
                if (Left.JointNumber > 0) n++;
                if (Right.JointNumber > 0) n++;
                if (Left.MultibindNumber > 0) n++;
                if (Right.MultibindNumber > 0) n++;
                return n;
            }
        }
        /// <summary>
        /// True only for exactly one mid strip where the four joint and multibind numbers sum to
        /// zero.
        /// </summary>
        public bool OnlyOneCenterStripExceptOtherLinks
        {
            get
            {
                if (MidStrips.Count == 0 || MidStrips.Count > 1) return false;

                var n = Left.JointNumber +
                    Right.JointNumber +
                    Left.MultibindNumber +
                    Right.MultibindNumber;

                return n == 0;
            }
        }

        /// <summary>
        /// Requires no joints and no mid strips (IsPureWire), plus a multibind on at least one end.
        /// </summary>
        public bool IsPureMultibinded
        {
            get
            {
                if (!IsPureWire) return false;
                return Left.MultibindNumber > 0 || Right.MultibindNumber > 0;
            }
        }

        /// <summary>
        /// Requires a joint at both ends; a joint on one end alone returns false.
        /// </summary>
        public bool HasDoubleJoints
        {
            get
            {
                return Left.JointNumber > 0 && Right.JointNumber > 0;
            }
        }

        public bool IsMultibindWire
        {
            get
            {
                return (Left.MultibindNumber > 0) || (Right.MultibindNumber > 0);
            }
        }

        /// <summary>
        /// Only joints and mid strips count here; multibinds do not stop a wire from being pure.
        /// </summary>
        public bool IsPureWire
        {
            get
            {
                if (Left.JointNumber > 0 || Right.JointNumber > 0 || MidStrips.Count > 0) return false;
                return true;
            }
        }

        public bool HasCenterStrips
        {
            get
            {
                return MidStrips.Count > 0;
            }
        }
    }
}
