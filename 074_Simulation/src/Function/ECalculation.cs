/*
 * Static helpers for circuit simulation that turn voltage, current, resistance and power into one
 * another, estimate fuse melt time and wire resistance, temperature, area and insulation values,
 * and fill result rows for the connection-analysis grids. The grid methods read one row's text
 * cells, parse them with Arrange.TransferDouble, add up resistances, and return
 * column-name-to-text dictionaries formatted by Arrange.SetStringTransfer. The voltage-drop method
 * relies on the dictionary overload of GetVoltage. It builds that dictionary in a set order, so
 * the walk from its end reaches route resistances before the correction resistances. The class
 * holds no state, so the methods can be called in any order. The Get…InfoValue methods return new
 * zero-filled key templates on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;

using CircuitDesignPackage.Document;
using Simulation.Table;
using CircuitDesignPackage.Connectivity;
using Lemonade;
using NetDataPkg.LibBaseData;
using NetDataPkg;


namespace Simulation.Function
{
    public static class ECalculation
    {
        #region 재료 계산
        public static double GetActualCurrent()
        {
            double actualCurrent = 0;

            return actualCurrent;
        }

        public static double GetActualVoltage()
        {
            double actualCurrent = 0;

            return actualCurrent;
        }

        #region 전압
        /// <summary>
        ///  전류를 부하에 따른 각단의 전압을 구하는 함수
        /// </summary>
        /// <param name="resistances">각단의 부하 값</param>
        /// <param name="voltage">전압</param>
        /// <param name="sresistance">부하 값</param>
        /// <returns></returns>
        public static double GetVoltage(List<double> resistances, double voltage, double sresistance)
        {
            double allResistance = 0;
            foreach (double resistance in resistances)
            {
                allResistance += resistance;
            }

            return voltage * (sresistance / allResistance);
        }
        /// <summary>
        ///  전류를 부하에 따른 각단의 전압을 구하는 함수
        /// </summary>
        /// <param name="fullresistances">각단의 부하 값</param>
        /// <param name="voltage">전압</param>
        /// <param name="sresistance">부하 값</param>
        /// <returns></returns>
        public static double GetVoltage(double fullresistances, double voltage, double sresistance)
        {
            // Same divider as the list overload, with the total resistance passed in already
            // summed, so the caller keeps it consistent with sresistance.
            return voltage * (sresistance / fullresistances);
        }
        /// <summary>
        /// Returns the voltage left after the series resistance that the reverse walk passes.
        /// Current comes from the whole chain, and the drop is that current times the resistance
        /// summed from the last entry back to the first key found in loadid. The load's own entry
        /// counts only when pin2 is true. Example with entries A=1, B=2, C=3, loadid {B} and 12 V:
        /// the total is 6 Ω and the current 2 A. With pin2 false, R=3 and the result is 6 V. With
        /// pin2 true, R=5 and the result is 2 V. If no key matches, R is the total and the result
        /// is 0.
        /// </summary>
        public static double GetVoltage(Dictionary<string, double> resistances, double voltage, List<string> loadid, bool pin2)
        {
            double allResistance = 0;
            foreach (var resistance in resistances.Values)
            {
                allResistance += resistance;
            }

            double Current = 0;
            double R = 0;

            // Enumerable.Reverse walks the entries opposite to the dictionary's enumeration order,
            // so the result depends on the order in which the caller added entries.
            foreach (KeyValuePair<string, double> resistance in resistances.Reverse())
            {
                if (loadid.Contains(resistance.Key))
                {
                    if (pin2)
                    {
                        R += resistance.Value;
                    }
                    // Stops at the first matching load key seen from the end, so any entries
                    // before it never count toward R.
                    break;
                }
                else
                {
                    R += resistance.Value;
                }
            }
            // The current is taken over every entry, including the ones before the load, while
            // only the walked part contributes to the subtracted drop.
            Current = GetCurrent_VR(voltage, allResistance);
            R = Current * R;
            return voltage - R;
        }
        /// <summary>
        /// 전력과 저항을 통해 전압을 구함, E=sqart(pr)
        /// </summary>
        /// <param name="watt"></param>
        /// <param name="resistance"></param>
        /// <returns></returns>
        public static double GetVoltage_WR(double watt, double resistance)
        {
            return Math.Sqrt(watt * resistance);
        }
        /// <summary>
        /// 전류와 저항을 통해 전압을 구함, E=IR
        /// </summary>
        /// <param name="current"></param>
        /// <param name="resistance"></param>
        /// <returns></returns>
        public static double GetVoltage_CR(double current, double resistance)
        {
            return current * resistance;
        }
        /// <summary>
        /// 전력과 전류를 통해 전압을 구함. P=IV E=P/I
        /// </summary>
        /// <param name="watt"></param>
        /// <param name="current"></param>
        /// <returns></returns>
        public static double GetVoltage_WC(double watt, double current)
        {
            // A current of zero divides to infinity or NaN rather than throwing.
            return watt / current;
        }

        #endregion

        #region 부하 값
        /// <summary>
        /// R = V²/P. For example, 12 V at 6 W gives 144/6 = 24 Ω.
        /// </summary>
        public static double GetResistance_VW(double voltage, double watt)
        {

            return Math.Pow(voltage, 2) / watt;
        }

        /// <summary>
        /// R = V/I. The argument order here is current first, then voltage.
        /// </summary>
        public static double GetResistance_CV(double current, double voltage)
        {

            return voltage / current;
        }

        public static double GetResistance_WC(double watt, double current)
        {

            // R = P/I². For example, 8 W at 2 A gives 2 Ω.
            return watt / Math.Pow(current, 2);
        }
        #endregion
        #region 전류
        /// <summary>
        /// I = V/R. The short-current and voltage-drop paths use this one. A zero total resistance
        /// gives infinity and no exception.
        /// </summary>
        public static double GetCurrent_VR(double voltage, double resistance)
        {
            return voltage / resistance;
        }

        public static double GetCurrent_WV(double watt, double voltage)
        {
            return watt / voltage;
        }

        public static double GetCurrent_WR(double watt, double resistance)
        {
            // I = √(P/R). For example, 40 W into 10 Ω gives 2 A.
            return Math.Sqrt(watt / resistance);
        }


        /// <summary>
        /// Same formula as GetCurrent_VR. GetNormalCurrentValue calls this name.
        /// </summary>
        public static double GetCurrent(double voltage, double resistance)
        {
            return voltage / resistance;
        }

        /// <summary>
        /// Two-argument overload, the same as GetVoltage_CR. It is told apart from the
        /// three-argument divider only by how many arguments are passed.
        /// </summary>
        public static double GetVoltage(double current, double resistance)
        {
            return current * resistance;
        }

        public static double GetResistance(double voltage, double current)
        {
            return voltage / current;
        }

        /// <summary>
        /// Series resistance: the plain sum of the list. An empty list gives 0.
        /// </summary>
        public static double GetDCResistance(List<double> resistances)
        {
            double allResistance = 0;
            foreach (double resistance in resistances)
            {
                allResistance += resistance;
            }
            return allResistance;
        }

        /// <summary>
        /// Parallel resistance as 1/Σ(1/r). For example, [2, 2] gives 1/(0.5+0.5) = 1 Ω. An empty
        /// list gives 1/0 = infinity, and any element of 0 makes the sum infinite and the result 0.
        /// </summary>
        public static double GetACResistance(List<double> resistances)
        {
            double allResistance = 0;

            double InvallResistance = 0;
            foreach (double resistance in resistances)
            {
                InvallResistance += (1 / resistance);
            }
            allResistance = 1 / InvallResistance;

            return allResistance;
        }
        #endregion
        #endregion

        #region Motor 관련 계산
        /// <summary>
        /// Each call returns a new zero-filled template with the keys Voltage and Load, so callers
        /// can change it without affecting later calls.
        /// </summary>
        public static Dictionary<string, double> GetMotorInfoValue()
        {
            Dictionary<string, double> Temp = new Dictionary<string, double>();
            Temp.Add("Voltage", 0);
            Temp.Add("Load", 0);

            return Temp;
        }
        #endregion

        #region Fuse선정
        /// <summary>
        /// New zero-filled template of the fuse result keys on each call. The keys are distinct, so
        /// none of the Add calls throws.
        /// </summary>
        public static Dictionary<string, double> GetFuseInfoValue()
        {
            Dictionary<string, double> Temp = new Dictionary<string, double>();
            Temp.Add("Current", 0);
            Temp.Add("RatingCurrent", 0);
            Temp.Add("RatingCurrentTemp", 0);
            Temp.Add("AmbientTemp", 0);
            Temp.Add("Permissibl Resistance", 0);
            Temp.Add("Resistance", 0);
            Temp.Add("Blow Time", 0);

            return Temp;

        }
        //576p wire data
        //Current(A) Temp(℃) 65 50 40 35 30 25 20
        //i2 1.3 Blowing time between 120min.
        //i2 1.6 Blowing time 120min or less.
        //i2 2.1 Blowing time 3 second or more.
        //i2 2.6 Blowing time 1 second or less.
        //i2 4.0 Blowing time ½ cycle or more. 
        //여기서는 온도가 아닌 배율에 따른 Mett Time 1초 이하 4.0
        //판정전류 = 정격전류 *0.7
        public static double GetRatedCurrentFuse(double ratingTemp)
        {
            // Judgement current as 70 % of the rating passed in. For example, 20 → 14.
            return ratingTemp * 0.7;
        }

        /// <summary>
        /// Melt time from fitted power laws, one pair per fuse rating. The result stays 0 unless
        /// current ≥ ratingTemp and AllowableCurrent is exactly 20, 30, 40, 50, 60 or 70. Within a
        /// rating, currents above the upper threshold use the high-current curve, currents from the
        /// lower threshold up to the upper one use the steeper curve, and anything below gives 0.
        /// For example, rating 20 at 60 A gives 69570 × 60^-2.6358 ≈ 69570 × 2.06e-5 ≈ 1.43.
        /// </summary>
        public static double GetMeltTime(double current, double AllowableCurrent, double ratingTemp)
        {
            double meltTime = 0.0;
            // Below the judgement current no branch runs and 0 is returned, the same value as "no
            // melt time".
            if (current >= ratingTemp)
            {

                // Exact floating-point equality: a rating such as 25 or 20.5 matches no branch and
                // yields 0.
                if (AllowableCurrent == 20)
                {
                    if (current > 50)
                    {
                        //FM20=69570 * io -2.635 8 (R² = 0.9869) 
                        meltTime = 69570 * Math.Pow(current, -2.6358);
                    }
                    else if (current >= 25)
                    {
                        //FM20 = 2×1012 io -10.331 (R² = 0.9752)
                        meltTime = 2 * Math.Pow(10, 12) * Math.Pow(current, -10.331);
                    }
                    else
                    {
                        meltTime = 0.0;
                    }

                }
                else if (AllowableCurrent == 30)
                {
                    if (current > 65)
                    {
                        //FM30=879258 * io -3.116 6 (R² = 0.9961) 
                        meltTime = 879258 * Math.Pow(current, -3.1166);
                    }
                    else if (current >= 35)
                    {
                        //FM30= 1×10 19 io -10.331 (R² = 0.9752) 
                        meltTime = 1 * Math.Pow(10, 19) * Math.Pow(current, -10.331);
                    }
                    else
                    {
                        meltTime = 0.0;
                    }
                }
                else if (AllowableCurrent == 40)
                {
                    if (current > 80)
                    {
                        //FM40= 2×10 7 io -3.578 8 (R² = 0.9953) 
                        meltTime = 2 * Math.Pow(10, 7) * Math.Pow(current, -3.5788);
                    }
                    else if (current >= 46)
                    {
                        //FM40 = 2×10 19 io -9.912 (R² = 0.9667)
                        meltTime = 2 * Math.Pow(10, 19) * Math.Pow(current, -9.912);
                    }
                    else
                    {
                        meltTime = 0.0;
                    }
                }
                else if (AllowableCurrent == 50)
                {
                    if (current > 100)
                    {
                        //FM50= 3×10 6 io -2.935 5 (R² = 0.993) 
                        meltTime = 3 * Math.Pow(10, 6) * Math.Pow(current, -2.9355);
                    }
                    else if (current >= 55)
                    {
                        //FM50 = 5×10 18 io -9.057 (R² = 0.9648)
                        meltTime = 5 * Math.Pow(10, 18) * Math.Pow(current, -9.0577);
                    }
                    else
                    {
                        meltTime = 0.0;
                    }

                }
                else if (AllowableCurrent == 60)
                {
                    // The 60 and 70 ratings share the same 150 and 70 thresholds and differ only
                    // in their fitted constants.
                    if (current > 150)
                    {
                        //FM60= 5×10 7 io -3.282 2 (R² = 0.9991) 
                        meltTime = 5 * Math.Pow(10, 7) * Math.Pow(current, -3.2822);
                    }
                    else if (current >= 70)
                    {
                        //FM60 = 2×10 15 io -6.755 1 (R² = 0.8861)
                        meltTime = 2 * Math.Pow(10, 15) * Math.Pow(current, -6.7551);
                    }
                    else
                    {
                        meltTime = 0.0;
                    }
                }
                else if (AllowableCurrent == 70)
                {
                    if (current > 150)
                    {
                        //FM70= 6×10 8 io -3.643 8 (R² = 0.9996) 
                        meltTime = 6 * Math.Pow(10, 8) * Math.Pow(current, -3.6438);
                    }
                    else if (current >= 70)
                    {
                        //FM70 = 1×10 16 io -6.984 6 (R² = 0.9647)
                        meltTime = 1 * Math.Pow(10, 16) * Math.Pow(current, -6.9846);
                    }
                    else
                    {
                        meltTime = 0.0;
                    }
                }
            }
            // Zero doubles as the result for below-threshold currents, unlisted ratings and
            // currents under the judgement level, so callers cannot tell these cases apart.
            return meltTime;
        }

        #endregion

        #region Wire 계산
        public static double GetDCResistance(double CSA, double length)
        {
            // Resistivity constant in Ω·mm (per the inline unit). The result is ρ·L/A, so length
            // and area must use matching millimetre units. For example, CSA 0.5 and length 1000
            // give 1.68e-5 × 1000 / 0.5 = 0.0336 Ω.
            double CopperPermr = 1.68 * (Math.Pow(10, -5d)); //Cu Ω․ mm
            return (CopperPermr * length) / CSA;
        }

        public static double GetDCResistanceWithBase(double ohmPermm, double Length)
        {
            // Resistance per unit length times length. The units of ohmPermm and Length must
            // agree.
            return ohmPermm * Length;
        }



        /// <summary>
        /// Rated current as CSA × 4/π × 1600 divided by 600. For example, CSA 1 gives 1.2732 × 1600
        /// = 2037.2, and 2037.2 / 600 ≈ 3.40.
        /// </summary>
        public static double GetRatedCurrentWire(double CSA)
        {
            double ret = 0.0;
            double CurrentDensity = 600.0;
            ret = CSA * 4 / Math.PI * 1600;
            return ret / CurrentDensity;
        }

        /// <summary>
        /// Same expression as GetRatedCurrentWire with a divisor of 400 instead of 600, so this
        /// value is always 1.5 times the rated one. CSA 1 gives ≈ 5.09.
        /// </summary>
        public static double GetMaxCurrent(double CSA)
        {
            double ret = 0.0;
            double CurrentDensity = 400.0;
            ret = CSA * 4 / Math.PI * 1600;
            return ret / CurrentDensity;
        }



        /// <summary>
        /// Steady-state wire temperature as ambient plus I²R over convection coefficient times
        /// lateral surface. When thermalModel is false the ambient temperature comes back
        /// unchanged, and the other arguments are ignored.
        /// </summary>
        public static double GetWireTemperature(double current, double CSA, double Length, double convectionCoefficient, double ambientTemperature, double actualResistance, bool thermalModel)
        {
            double ret = 0.0;
            double Support = 0.0;

            if(!thermalModel)
            {
                return ambientTemperature;
            }
            // Lateral surface of a round conductor whose cross-section equals CSA: radius
            // √(CSA/π), circumference 2πr, times length. For example, CSA = π gives r = 1, so the
            // surface is 2π·Length.
            Support = 2 * Math.PI * Math.Sqrt(CSA / Math.PI) * Length;
            // For example, 10 A through 0.01 Ω gives 1 W. Over 628.3 of surface (r = 1, Length =
            // 100) with coefficient 0.01, that is 1/6.283 ≈ 0.16 above ambient.
            ret = (current * current * actualResistance) / (convectionCoefficient * Support) + ambientTemperature;
            return ret;
        }

        /// <summary>
        /// Scales refR by 1 + α(20 − refT), using a fixed 20 as the copper temperature. For
        /// example, refR 1, α 0.00393 and refT 30 give 1 × (1 − 0.0393) = 0.9607.
        /// </summary>
        public static double GetWireResistanceAtTemperature(double refR, double refT, double temperatureCoefficient)
        {
            double ret = 0.0;
            double CopperTemperature = 20.0;
            ret = refR * (1 + temperatureCoefficient * (CopperTemperature - refT));
            return ret;
        }

        /// <summary>
        /// Wire Spec에 따른 CSA 변경 함수
        /// </summary>
        /// <param name="wirespec">wire의 spec이 가지가지라..</param>
        /// <returns>spec에 따른 CSA를 리턴한다 - CSA는 임의로 부여</returns>
        public static double GetWireCSAFromSpec(string wirespec)
        {
            string[] temp = new string[2];
            string first = "0";
            string second = "0";

            double tf = 0.0;
            double ts = 0.0;


            if (wirespec == "19/.29")
            {
                temp[0] = "19";
                temp[1] = ".29";

            }
            else if (wirespec == "16/.2")
            {
                temp[0] = "16";
                temp[1] = ".2";
            }
            else if (wirespec == "32/.2")
            {
                temp[0] = "32";
                temp[1] = ".2";
            }
            else if (wirespec == "18/.3")
            {
                temp[0] = "18";
                temp[1] = ".3";
            }
            else if (wirespec == "19/.32")
            {
                temp[0] = "19";
                temp[1] = ".32";
            }
            else if (wirespec == "28/.3")
            {
                temp[0] = "28";
                temp[1] = ".3";
            }
            else if (wirespec == "247/.32")
            {
                temp[0] = "247";
                temp[1] = ".32";
            }
            else
                return 0.00001;

            first = temp[0];
            second = temp[1];

            tf = Convert.ToDouble(first);
            ts = Convert.ToDouble(second);

            // Uses 3.14, not Math.PI, so results differ slightly from the π-based wire formulas
            // elsewhere in this class.
            return 3.14 * tf * (ts / 2) * (ts / 2);
        }

        /// <summary>
        /// Maps a cross-section to the first band whose upper bound holds it, checked in ascending
        /// order. For example, 1.2 falls to the ≤1.25 band and gives "18/.3", which is one of the
        /// specs GetWireCSAFromSpec can parse back.
        /// </summary>
        public static string GetWireSpec(double WireCSA)
        {
            string ret = "";
            // No cross-section (zero or less) keeps 19/.29; a real one takes the smallest band that holds it.
            if (WireCSA <= 0)
            {
                ret = "19/.29";
            }
            else if (WireCSA <= 0.5)
            {
                ret = "16/.2";
            }
            else if (WireCSA <= 1.0)
            {
                ret = "32/.2";
            }
            else if (WireCSA <= 1.25)
            {
                ret = "18/.3";
            }
            else if (WireCSA <= 1.5)
            {
                ret = "19/.32";
            }
            else if (WireCSA <= 2)
            {
                ret = "28/.3";
            }
            else if (WireCSA <= 20)
            {
                ret = "247/.32";
            }
            else
            {
                // Above 20 the text "Error" is returned instead of a spec, and GetWireCSAFromSpec
                // maps that to its 1e-5 default.
                ret = "Error";
            }
            return ret;
        }

        /// <summary>
        /// Temperature rating by wire type: 80 for the AV family and ABF, 120 for AEX, AEXF, APX,
        /// APXF and HBC, and 100 for everything else. The AVX and AVXF branches therefore match the
        /// default, and an unknown or null type gives 100.
        /// </summary>
        public static double GetWireTemp(string WireType)
        {
            double ret = 0.0;
            if (WireType == "AV")
            {
                ret = 80;
            }
            else if (WireType == "AVS")
            {
                ret = 80;
            }
            else if (WireType == "AVSS")
            {
                ret = 80;
            }
            else if (WireType == "AV-V")
            {
                ret = 80;
            }
            else if (WireType == "ABF")
            {
                ret = 80;
            }
            else if (WireType == "AEX")
            {
                ret = 120;
            }
            else if (WireType == "AEXF")
            {
                ret = 120;
            }
            else if (WireType == "APX")
            {
                ret = 120;
            }
            else if (WireType == "APXF")
            {
                ret = 120;
            }
            else if (WireType == "HBC")
            {
                ret = 120;
            }
            else if (WireType == "AVX")
            {
                ret = 100;
            }
            else if (WireType == "AVXF")
            {
                ret = 100;
            }
            else
            {
                ret = 100;
            }
            return ret;
        }

        /// <summary>
        /// Insulation thickness looked up by wire type, then by the first CSA band that holds the
        /// size. A listed type whose CSA is above its last band falls through with ret still 0.0.
        /// For example, "AVS" at 10 gives 0, while "AVS" at 2.5 gives 0.6. Any unlisted type gives
        /// 0.3 whatever the CSA.
        /// </summary>
        public static double GetWireInsThickness(double WireCSA, string WireType)
        {
            double ret = 0.0;
            if (WireType == "ABF")
            {
                if (WireCSA <= 1.25)
                {
                    ret = 0.3;
                }
                else if (WireCSA <= 2.0)
                {
                    ret = 0.4;
                }
            }
            else if (WireType == "ABX")
            {
                if (WireCSA <= 1.25)
                {
                    ret = 0.3;
                }
                else if (WireCSA <= 2.0)
                {
                    ret = 0.4;
                }
            }
            else if (WireType == "ABXF")
            {
                if (WireCSA <= 0.85)
                {
                    ret = 0.5;
                }
                else if (WireCSA <= 2.0)
                {
                    ret = 0.6;
                }
                else if (WireCSA <= 3.0)
                {
                    ret = 0.7;
                }
                else if (WireCSA <= 8.0)
                {
                    ret = 0.8;
                }
                else if (WireCSA <= 12.0)
                {
                    ret = 1.0;
                }
                else if (WireCSA <= 20.0)
                {
                    ret = 1.1;
                }
                else if (WireCSA <= 40.0)
                {
                    ret = 1.4;
                }
                else if (WireCSA <= 50.0)
                {
                    ret = 1.6;
                }
            }
            else if (WireType == "APX")
            {
                if (WireCSA <= 1.25)
                {
                    ret = 0.3;
                }
                else if (WireCSA <= 2.5)
                {
                    ret = 0.4;
                }
            }
            else if (WireType == "APXF")
            {
                if (WireCSA <= 1.25)
                {
                    ret = 0.3;
                }
                else if (WireCSA <= 2.5)
                {
                    ret = 0.4;
                }
            }
            else if (WireType == "AV-V")
            {
                if (WireCSA <= 5.0)
                {
                    ret = 0.8;
                }
                else if (WireCSA <= 50.0)
                {
                    ret = 1.0;
                }
                else if (WireCSA <= 100.0)
                {
                    ret = 1.4;
                }
            }
            else if (WireType == "AVS")
            {
                if (WireCSA <= 2.0)
                {
                    ret = 0.5;
                }
                else if (WireCSA <= 3.0)
                {
                    ret = 0.6;
                }
                else if (WireCSA <= 5.0)
                {
                    ret = 0.7;
                }
                else if (WireCSA <= 8.0)
                {
                    ret = 0.9;
                }
            }
            else if (WireType == "AVSS")
            {
                if (WireCSA <= 1.25)
                {
                    ret = 0.3;
                }
                else if (WireCSA <= 2.0)
                {
                    ret = 0.4;
                }
            }
            else
            {
                ret = 0.3;
            }

            return ret;
        }

        /// <summary>
        /// Thermal resistance as (3000/π)·ln(D/d) plus 10·surfaceHeat/(π·D). Math.Log(Math.E) is 1,
        /// so that division leaves the log term unchanged. For example, D = 2 and d = 1 give 954.9
        /// × 0.693 ≈ 661.9 plus 10·surfaceHeat/(2π).
        /// </summary>
        public static double GetWireHeatResistance(double outsideDiameter, double copperDiameter, double wireSurfaceHeat)
        {
            return 3000.0 / Math.PI * Math.Log(outsideDiameter / copperDiameter) / Math.Log(Math.E) + 10.0 * wireSurfaceHeat / (Math.PI * outsideDiameter);
        }

        public static double GetWireResistanceAtTemp(double unitResistance, double wireTemp)
        {
            // An exact 0 temperature is read as 23, so a true 0 °C can't be passed through.
            if(wireTemp == 0.0) wireTemp = 23.0;

            // Linear copper correction with α = 0.00393 around 20. For example, unit 10 with
            // temperature 0 (read as 23) gives 10 × (1 + 0.00393 × 3) ≈ 10.118.
            return unitResistance * (1 + 0.00393 * (wireTemp - 20.0));
        }

        public static double GetWireRatedCurrentSewon(double maxCurrent)
        {
            // Returns the input unchanged, since the factor is 1.0.
            return maxCurrent * 1.0;
        }





        /// <summary>
        /// Builds a new template of wire result keys, all 0, on each call. Text fields such as Wire
        /// Type and Wire Spec are also held as doubles here.
        /// </summary>
        public static Dictionary<string, double> GetWireInfoValue()
        {
            Dictionary<string, double> Temp = new Dictionary<string, double>();
            Temp.Add("Rated/Max Current", 0);
            Temp.Add("Currnet", 0);
            Temp.Add("Surface Heat", 0);
            Temp.Add("Heat Resistance", 0);
            Temp.Add("Resistance At Temp", 0);
            Temp.Add("Unit Resistance", 0);
            Temp.Add("Ambient Temp", 0);
            Temp.Add("Wire Temp", 0);
            Temp.Add("Wire Type", 0);
            Temp.Add("CSA", 0);
            Temp.Add("Voltage", 0);
            Temp.Add("Resistance", 0);
            Temp.Add("Melt Time", 0);
            Temp.Add("Temperature", 0);
            Temp.Add("Wire Spec", 0);
            Temp.Add("Length", 0);

            return Temp;
        }
        #endregion
        #region Power 계산
        /// <summary>
        /// New zero-filled template with the keys Voltage and Load, the same shape as
        /// GetMotorInfoValue.
        /// </summary>
        public static Dictionary<string, double> GetPowerInfoValue()
        {
            Dictionary<string, double> Temp = new Dictionary<string, double>();
            Temp.Add("Voltage", 0);
            Temp.Add("Load", 0);

            return Temp;
        }
        #endregion

        #region Volatage Drop
        /// <summary>
        /// Fills the voltage-drop columns for one grid row. The route for the row's power-out and
        /// routing-start pins is looked up directly by indexer, so an absent pair throws
        /// KeyNotFoundException. Pins on that route whose schematic parent is the row's load are
        /// collected. The two correction resistances and then the route resistances go into one
        /// ordered dictionary, which the reverse walk in GetVoltage evaluates twice: once without
        /// the load pin's own resistance (pin 1) and once with it (pin 2).
        /// </summary>
        public static Dictionary<string, string> GetVoltageDropValue(GridView gv, int rownum, Dictionary<string, Dictionary<string, Dictionary<string, string>>> _sroutings, ProjectDB _project, Dictionary<string, DesignDB> _designs, Dictionary<string, string> _pindesignmap, Dictionary<string, string> _couductordesignmap, Dictionary<string, EntityManager> _ems, Dictionary<string, ElectricalData> _electricaldata, Dictionary<string, PhysicalData> _physicaldata)
        {
            Dictionary<string, string> Temp = new Dictionary<string, string>();
            Dictionary<string, double> Temp2 = new Dictionary<string, double>();
            List<string> LoadPin1 = new List<string>();

            double totalR = 0;

            string CorrectionResistance1 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance1]).ToString();
            string CorrectionResistance2 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance2]).ToString();
            string AppliedV = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.AppliedV]).ToString();

            double Correction1 = Arrange.TransferDouble(CorrectionResistance1);
            double Correction2 = Arrange.TransferDouble(CorrectionResistance2);
            double Applied = Arrange.TransferDouble(AppliedV);

            string PowerOutPinId = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.PowerOutPinId]).ToString();
            string RoutingStartPinId = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.RoutingStartPinId]).ToString();
            string LoadId = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.LoadId]).ToString();

            // The total starts from the two corrections, and the route resistances are added in
            // the loop further down. It is reported only as TotalR and is not passed into
            // GetVoltage.
            totalR = Correction1 + Correction2;

            foreach (var road in _sroutings[PowerOutPinId][RoutingStartPinId])
            {
                // Route keys missing from the pin-to-design map are skipped, so they can never be
                // load pins.
                if (_pindesignmap.ContainsKey(road.Key))
                {
                    SchmConn sc = EntityGetFunction.GetSchmConn(road.Key, "", _designs[_pindesignmap[road.Key]], _ems);

                    // A pin counts as a load pin when its schematic connector's ParentId equals
                    // the row's LoadId text. Several pins may match, and the reverse walk stops at
                    // whichever it reaches first.
                    if (LoadId == sc.ParentId)
                    {
                        LoadPin1.Add(road.Key);
                    }
                }
            }

            // The corrections are inserted first so that the reverse walk in GetVoltage reaches
            // them last. A route key equal to either correction column name would make Add throw
            // ArgumentException.
            Temp2.Add(ConnectionAnaylsisCol.CorrectionResistance1, Correction1);
            Temp2.Add(ConnectionAnaylsisCol.CorrectionResistance2, Correction2);


            Dictionary<string, double> RList = Arrange.GetSumResistanceList(_sroutings, _project, _designs, _ems, _pindesignmap, _couductordesignmap, _electricaldata, _physicaldata, PowerOutPinId, RoutingStartPinId, "");

            foreach (var item in RList)
            {
                // Keeps Arrange's order for route entries after the corrections. That order
                // decides which resistances come before the load pin in the reverse walk.
                Temp2.Add(item.Key, item.Value);
                totalR += item.Value;
            }


            // With pin2 false, the load pin's own resistance is left out of the drop. With pin2
            // true it is included, so loadpin1 − loadpin2 is the drop across that one entry times
            // the chain current.
            double loadpin1 = Simulation.Function.ECalculation.GetVoltage(Temp2, Applied, LoadPin1, false);
            double loadpin2 = Simulation.Function.ECalculation.GetVoltage(Temp2, Applied, LoadPin1, true);

            Temp.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage, Arrange.SetStringTransfer(loadpin1));
            Temp.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage, Arrange.SetStringTransfer(loadpin2));
            Temp.Add(ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop, Arrange.SetStringTransfer(loadpin1 - loadpin2));
            Temp.Add(ConnectionAnaylsisCol.TotalR, Arrange.SetStringTransfer(totalR));


            return Temp;
        }
        #endregion

        #region Short Current
        /// <summary>
        /// Works out normal and short-circuit current for one row and expresses the short current
        /// as a percentage of the fuse capacity. Two path resistances are fetched: one with an
        /// empty switch argument and one with the switch entry stored in _PathSwitch for the start
        /// pin. A start pin missing from _PathSwitch throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> GetShortCurrentValue(GridView gv, int rownum, Dictionary<string, Dictionary<string, Dictionary<string, string>>> _sroutings, ProjectDB _project, Dictionary<string, DesignDB> _designs, Dictionary<string, string> _pindesignmap, Dictionary<string, string> _couductordesignmap, Dictionary<string, EntityManager> _ems, Dictionary<string, ElectricalData> _electricaldata, Dictionary<string, PhysicalData> _physicaldata, Dictionary<string, string> _PathSwitch)
        {
            Dictionary<string, string> Temp = new Dictionary<string, string>();

            //Table값들 가져옴
            string PowerOutPinId = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.PowerOutPinId]).ToString();
            string RoutingStartPinId = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.RoutingStartPinId]).ToString();

            string CorrectionResistance1 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance1]).ToString();
            string CorrectionResistance2 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance2]).ToString();
            string ShortCorrectionCurrent = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCorrectionCurrent]).ToString();
            string AppliedV = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.AppliedV]).ToString();

            // The current unit text is stripped from the capacity cell before parsing so that only
            // the number is left.
            string FuseCapacity = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.FuseCapacity]).ToString().Replace(Unit.Current, "");


            double Correction1 = Arrange.TransferDouble(CorrectionResistance1);
            double Correction2 = Arrange.TransferDouble(CorrectionResistance2);
            double Percent = Arrange.TransferDouble(ShortCorrectionCurrent);
            double Applied = Arrange.TransferDouble(AppliedV);
            double Current = Arrange.TransferDouble(FuseCapacity);



            //OutPin - InPin의 저항을 구함
            double normal = Arrange.GetSumResistance(_sroutings, _project, _designs, _ems, _pindesignmap, _couductordesignmap, _electricaldata, _physicaldata, PowerOutPinId, RoutingStartPinId, "");
            double Switch = Arrange.GetSumResistance(_sroutings, _project, _designs, _ems, _pindesignmap, _couductordesignmap, _electricaldata, _physicaldata, PowerOutPinId, RoutingStartPinId, _PathSwitch[RoutingStartPinId]);

            // Both path resistances get the same two corrections, so the two currents differ only
            // through the switch argument passed to Arrange.
            normal = normal + Correction1 + Correction2;
            Switch = Switch + Correction1 + Correction2;

            //전류구하기
            double normalCurrent = ECalculation.GetCurrent_VR(Applied, normal);
            double CurrentSwitch = ECalculation.GetCurrent_VR(Applied, Switch);//I=V/R


            // A positive correction value multiplies the short current directly, so 1.2 raises it
            // by 20 %. Zero or negative values leave it unchanged.
            if (Percent > 0)
                CurrentSwitch = CurrentSwitch * Percent;

            // For example, 12 V over 0.1 Ω gives 120 A, which against a 20 A fuse is 600. A zero
            // or unparsed fuse capacity divides to infinity or NaN.
            double PercenCurrent = (CurrentSwitch / Current) * 100;

            Temp.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet, Arrange.SetStringTransfer(normalCurrent));
            Temp.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet, Arrange.SetStringTransfer(CurrentSwitch));
            Temp.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent, Arrange.SetStringTransfer(PercenCurrent));
            // TotalR reports the switch-path resistance, not the normal one.
            Temp.Add(ConnectionAnaylsisCol.TotalR, Arrange.SetStringTransfer(Switch));


            return Temp;
        }
        #endregion


        #region Normal Current Limit
        /// <summary>
        /// Normal-circuit check for one row: total resistance is base plus both corrections,
        /// current is V/R, and that current is compared with the allowable current. For example, 12
        /// V over 0.5 + 0.1 + 0.4 = 1 Ω gives 12 A, so an allowable 10 yields "Waring" and an
        /// allowable 15 yields "OK".
        /// </summary>
        public static Dictionary<string, string> GetNormalCurrentValue(GridView gv, int rownum)
        {
            Dictionary<string, string> Temp = new Dictionary<string, string>();

            string AppliedV = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.AppliedV]).ToString();

            string BaseR = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.BaseR]).ToString();
            string CorrectionResistance1 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance1]).ToString();
            string CorrectionResistance2 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance2]).ToString();


            string AllowableCurrentCol = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.AllowableCurrnet]).ToString();


            double Base = Arrange.TransferDouble(BaseR);
            double Correction1 = Arrange.TransferDouble(CorrectionResistance1);
            double Correction2 = Arrange.TransferDouble(CorrectionResistance2);
            double Applied = Arrange.TransferDouble(AppliedV);
            double AllowableCurrent = Arrange.TransferDouble(AllowableCurrentCol);


            double TotalR = Base + Correction1 + Correction2;

            double Current = Simulation.Function.ECalculation.GetCurrent(Applied, TotalR);

            // TotalR is written with plain ToString, while the current goes through
            // Arrange.SetStringTransfer, so the two columns may be formatted differently.
            Temp.Add(ConnectionAnaylsisCol.TotalR, TotalR.ToString());
            Temp.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Currnet, Arrange.SetStringTransfer(Current));

            // An allowable current of 0, meaning none was given, skips the comparison and reports
            // "Not Allowable Currnet" instead.
            if (AllowableCurrent != 0 && AllowableCurrent < Current)
                Temp.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Result, "Waring");
            else if (AllowableCurrent != 0 && AllowableCurrent >= Current)
                Temp.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Result, "OK");
            else if (AllowableCurrent == 0)
                Temp.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Result, "Not Allowable Currnet");


            return Temp;
        }



        /// <summary>
        /// Row-only short-circuit check: the same resistance sum and comparison as
        /// GetNormalCurrentValue, with the current scaled by a positive short correction factor.
        /// The allowable current is read from the normal-circuit column name, and the results go to
        /// the short-circuit columns.
        /// </summary>
        public static Dictionary<string, string> GetShortCurrentValue(GridView gv, int rownum)
        {
            Dictionary<string, string> Temp = new Dictionary<string, string>();

            string AppliedV = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.AppliedV]).ToString();

            string BaseR = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.BaseR]).ToString();
            string CorrectionResistance1 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance1]).ToString();
            string CorrectionResistance2 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance2]).ToString();
            string ShortCorrectionCurrnet = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCorrectionCurrent]).ToString();

            string AllowableCurrentCol = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.AllowableCurrnet]).ToString();


            double Base = Arrange.TransferDouble(BaseR);
            double Correction1 = Arrange.TransferDouble(CorrectionResistance1);
            double Correction2 = Arrange.TransferDouble(CorrectionResistance2);
            double Applied = Arrange.TransferDouble(AppliedV);
            double Percent = Arrange.TransferDouble(ShortCorrectionCurrnet);

            double AllowableCurrent = Arrange.TransferDouble(AllowableCurrentCol);


            double TotalR = Base + Correction1 + Correction2;

            double Current = Simulation.Function.ECalculation.GetCurrent_VR(Applied, TotalR);

            // Only a factor above zero is applied. For example, 12 A with factor 1.5 becomes 18 A
            // before the comparison.
            if (Percent > 0)
                Current = Current * Percent;

            Temp.Add(ConnectionAnaylsisCol.TotalR, TotalR.ToString());
            Temp.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCurrnet, Arrange.SetStringTransfer(Current));

            // Same three outcomes as the normal check, compared against the scaled current.
            if (AllowableCurrent != 0 && AllowableCurrent < Current)
                Temp.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.Result, "Waring");
            else if (AllowableCurrent != 0 && AllowableCurrent >= Current)
                Temp.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.Result, "OK");
            else if (AllowableCurrent == 0)
                Temp.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.Result, "Not Allowable Currnet");

            return Temp;
        }
        #endregion
    }
}
