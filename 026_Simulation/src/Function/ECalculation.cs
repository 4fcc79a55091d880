/*
 * Holds the electrical arithmetic used by the simulation: Ohm's-law and power conversions, series
 * and parallel resistance totals, fuse melt-time curves, and wire tables keyed by spec strings,
 * type names and cross-section. The lower helpers are pure static functions on doubles and
 * strings. The row methods near the end read cells of a DevExpress GridView row through
 * Arrange.TransferDouble and add route resistances gathered by Arrange. They pass the results to
 * helpers such as GetCurrent_VR and the dictionary overload of GetVoltage. Each row method returns
 * a new dictionary from column name to formatted text, made with Arrange.SetStringTransfer, and
 * keeps nothing between calls.
 */
using System;
using System.Collections.Generic;
// using CircuitDesignPackage.Comp.Prop; (no file declares this namespace)
using DevExpress.XtraGrid.Views.Grid;
using CircuitDesignPackage.Document;
using Simulation.Table;
using Simulation.Class;
using System.Windows;
using System.Linq;
using CircuitDesignPackage.Connectivity;

namespace Simulation.Function
{
	/// <summary>
	/// Has no fields, so no call depends on an earlier one and calls may come in any order.
	/// </summary>
	public static class ECalculation
	{
		/// <summary>
		/// GetActualCurrent and GetActualVoltage both return a fixed zero and take no input.
		/// </summary>
		public static double GetActualCurrent()
		{
			double actualCurrent = 0;
			return actualCurrent;
		}

		public static double GetActualVoltage()
		{
			double actualVoltage = 0;
			return actualVoltage;
		}

		/// <summary>
		/// 얻을 부하의 
		/// </summary>
		public static double GetVoltage(List<double> resistances, double voltage, double sresistance)
		{
			// Series voltage divider: the list is summed into the total and the share of
			// sresistance is taken. For example, [2, 3, 5] at 10 V with sresistance 5 gives 10 ×
			// 5/10 = 5 V. An empty list leaves the total at zero, so the division gives infinity
			// or NaN.
			double fullResistance = 0;
			foreach (double resistance in resistances)
			{
				fullResistance = fullResistance + resistance;
			}
			return voltage * (sresistance / fullResistance);
		}
		/// <summary>
		/// Same divider as above, with the series total already summed by the caller.
		/// </summary>
		public static double GetVoltage(double fullresistances, double voltage,
				double sresistance)
		{
			return voltage * (sresistance / fullresistances);
		}
		
        /// <summary>
        /// Returns the voltage left at a load pin on one series path. The full total sets the path
        /// current, and the drop is that current times the resistance met from the far end up to
        /// the load. For example, with entries A=1, B=2, L=3, C=4, loadid [L] and 12 V, the current
        /// is 1.2 A. With pin2 false only C is summed, giving 12 − 4.8 = 7.2 V. With pin2 true C
        /// and L are summed, giving 12 − 8.4 = 3.6 V.
        /// </summary>
        public static double GetVoltage(Dictionary<string,double> resistances,
            double voltage,List<string> loadid,bool pin2)
        {
            double fullResistance = 0;
            double sumResistance = 0;
            foreach (double resistance in resistances.Values)
            {
                fullResistance = fullResistance + resistance;
            }
            // Reverse and then ToDictionary rebuild the entries so that the loop meets them from
            // the end of the original enumeration. The source keys are unique, so ToDictionary
            // meets no duplicates.
            Dictionary<string, double> rResistances
                 = resistances.Reverse()
                   .ToDictionary(pair => pair.Key, pair => pair.Value);
                foreach (KeyValuePair<string,double> keyValue in rResistances)
                {
                if(loadid.Contains(keyValue.Key))
                {
                    // The first entry whose key is a load pin ends the walk. Pin 1 stops before
                    // adding the load's own resistance, and pin 2 adds it first. If no key
                    // matches, the whole total is summed and the result is 0 V.
                    if(pin2==false)
                    {
                        break;
                    }                    
                    sumResistance += keyValue.Value;
                    break;
                }
                sumResistance += keyValue.Value;
            }
            // An empty dictionary leaves fullResistance at zero; the current is then infinite and
            // times a zero sum gives NaN.
            double current = GetCurrent_VR(voltage, fullResistance);
            double outVoltage = current * sumResistance;
            return voltage - outVoltage;
        }

		public static double GetVoltage_WR(double watt, double resistance)
		{
			// V = √(P·R); for example, 4 W across 1 Ω gives 2 V.
			return Math.Sqrt(watt * resistance);
		}

		public static double GetVoltage_CR(double current, double resistance)
		{
			return current * resistance;
		}

		public static double GetVoltage_WC(double watt, double current)
		{
			return watt / current;
		}

		public static double GetResistance_VW(double voltage, double watt)
		{
			// R = V²/P; for example, 12 V at 24 W gives 144/24 = 6 Ω. A zero divisor in this or
			// any other quotient helper gives infinity or NaN rather than an exception, because
			// the arithmetic is double.
			return Math.Pow(voltage, 2) / watt;
		}

		public static double GetResistance_CV(double current, double voltage)
		{
			return voltage / current;
		}

		public static double GetResistance_WC(double watt, double current)
		{
			// R = P/I²; for example, 18 W at 3 A gives 2 Ω.
			return watt / Math.Pow(current, 2);
		}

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
			// I = √(P/R); for example, 8 W across 2 Ω gives 2 A.
			return Math.Sqrt(watt / resistance);
		}

		/// <summary>
		/// Performs the same division as GetCurrent_VR, so either can be used.
		/// </summary>
		public static double GetCurrent(double voltage, double resistance)
		{
			return voltage / resistance;
		}

		/// <summary>
		/// Performs the same product as GetVoltage_CR; it takes two doubles, so it does not clash
		/// with the three-argument GetVoltage overloads.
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
		/// Series total as a plain sum; an empty list gives zero.
		/// </summary>
		public static double GetDCResistance(List<double> resistances)
		{
			double fullResistance = 0;
			foreach (double resistance in resistances)
			{
				fullResistance = fullResistance + resistance;
			}
			return fullResistance;
		}

		/// <summary>
		/// Parallel total as the reciprocal of the summed reciprocals; for example, [2, 2] gives
		/// 1/(0.5 + 0.5) = 1 Ω. A zero entry makes its reciprocal infinite and the result 0. An
		/// empty list leaves the sum at zero and gives infinity.
		/// </summary>
		public static double GetACResistance(List<double> resistances)
		{
			double fullResistance = 0;
			double totalResistance = 0;
			foreach (double resistance in resistances)
			{
				totalResistance = totalResistance + (1 / resistance);
			}
			fullResistance = 1 / totalResistance;
			return fullResistance;
		}

		/// <summary>
		/// Builds a fresh template with every value at zero. Each call returns a new dictionary, so
		/// changing one result does not touch another.
		/// </summary>
		public static Dictionary<string, double> GetMotorInfoValue()
		{
			Dictionary<string, double> motor = new Dictionary<string, double>();
			motor.Add("Voltage", 0);
			motor.Add("Load", 0);

			return motor;
		}

		public static Dictionary<string, double> GetFuseInfoValue()
		{
			// The keys are matched exactly and by case, so any lookup must use these spellings as
			// they stand, such as "Permissibl Resistance".
			Dictionary<string, double> fuse = new Dictionary<string, double>();
			fuse.Add("Current", 0);
			fuse.Add("RatingCurrent", 0);
			fuse.Add("RatingCurrentTemp", 0);
			fuse.Add("AmbientTemp", 0);
			fuse.Add("Permissibl Resistance", 0);
			fuse.Add("Resistance", 0);
			fuse.Add("Blow Time", 0);
			return fuse;
		}

		public static double GetRatedCurrentFuse(double ratingTemp)
		{
			// Scales the given rating by a fixed 0.7; for example, 30 gives 21.
			return ratingTemp * 0.7;
		}

		/// <summary>
		/// Piecewise power-law curve of the form k × current^p, chosen by AllowableCurrent. It
		/// returns 0 when current is below ratingTemp, when AllowableCurrent is not exactly 20, 30,
		/// 40, 50, 60 or 70, or when current falls below the lower band of that rating.
		/// </summary>
		public static double GetMeltTime(double current, double AllowableCurrent, double ratingTemp)
		{
			double result = 0;

			if (current >= ratingTemp)
			{
				// Each rating has an upper band, where current is strictly above a threshold, and
				// a lower band that includes both its ends. For rating 20, current 30 uses the
				// lower band and current 51 uses the upper one. The ratings are compared with ==
				// on doubles, so a value such as 20.0001 matches none of them.
				if (AllowableCurrent == 20)
				{
					if (current > 50)
					{
						result = 69570 * System.Math.Pow(current, -2.6358);
					}
					else if (current <= 50 && current >= 25)
					{
						result = 2 * System.Math.Pow(10, 12) * System.Math.Pow(current,
								-10.331);
					}
					else
					{
						result = 0;
					}
				}
				else if (AllowableCurrent == 30)
				{
					if (current > 65)
					{
						result = 879258 * System.Math.Pow(current, -3.1166);
					}
					else if (current <= 65 && current >= 35)
					{
						result = 1 * System.Math.Pow(10, 19) * System.Math.Pow(current,
								-10.331);
					}
					else
					{
						result = 0;
					}
				}
				else if (AllowableCurrent == 40)
				{
					if (current > 80)
					{
						result = 2 * System.Math.Pow(10, 7) * System.Math.Pow(current,
								-3.5788);
					}
					else if (current <= 80 && current >= 46)
					{
						result = 2 * System.Math.Pow(10, 19) * System.Math.Pow(current,
								-9.912);
					}
					else
					{
						result = 0;
					}
				}
				else if (AllowableCurrent == 50)
				{
					if (current > 100)
					{
						result = 3 * System.Math.Pow(10, 6) * System.Math.Pow(current,
								-2.9355);
					}
					else if (current <= 100 && current >= 55)
					{
						result = 5 * System.Math.Pow(10, 18) * System.Math.Pow(current,
								-9.0577);
					}
					else
					{
						result = 0;
					}
				}
				else if (AllowableCurrent == 60)
				{
					// Ratings 60 and 70 share the same band limits of 150 and 70 but use different
					// coefficients.
					if (current > 150)
					{
						result = 5 * System.Math.Pow(10, 7) * System.Math.Pow(current,
								-3.2822);
					}
					else if (current <= 150 && current >= 70)
					{
						result = 2 * System.Math.Pow(10, 15) * System.Math.Pow(current,
								-6.7551);
					}
					else
					{
						result = 0;
					}
				}
				else if (AllowableCurrent == 70)
				{
					if (current > 150)
					{
						result = 6 * System.Math.Pow(10, 8) * System.Math.Pow(current,
								-3.6438);
					}
					else if (current <= 150 && current >= 70)
					{
						result = 1 * System.Math.Pow(10, 16) * System.Math.Pow(current,
								-6.9846);
					}
					else
					{
						result = 0;
					}
				}
			}
			return result;
		}

		public static double GetDCResistance(double CSA, double length)
		{
			// Resistance is this fixed per-unit constant times length over cross-section. For
			// example, length 1000 and CSA 0.5 give 0.0000168 × 1000/0.5 = 0.0336.
			double refentialResistance = 0.0000168;

			return refentialResistance * length / CSA;
		}

		public static double GetDCResistanceWithBase(double ohmPermm, double Length)
		{
			return ohmPermm * Length;
		}

		public static double GetRatedCurrentWire(double CSA)
		{
			double result = 0;
			double maxWireTemp = 600;
			// Evaluated left to right as (4·CSA/π)·1600. For example, CSA 1 gives 2037.18, which
			// divided by 600 gives 3.395.
			result = 4 * CSA / System.Math.PI * 1600;
			return result / maxWireTemp;
		}

		/// <summary>
		/// Uses the same formula as GetRatedCurrentWire but divides by 400, so the result is always
		/// 1.5 times the rated value; CSA 1 gives 5.093.
		/// </summary>
		public static double GetMaxCurrent(double CSA)
		{
			double result = 0;
			double maxWireTemp = 400;
			result = 4 * CSA / System.Math.PI * 1600;
			return result / maxWireTemp;
		}

		public static double GetWireTemperature(double current, double CSA, double Length
			, double convectionCoefficient, double ambientTemperature, double
			actualResistance, bool thermalModel)
		{
			double result = 0;
			double heatness = 0;

			// With the thermal model off, the wire is taken to sit at ambient and no other input
			// is used.
			if (false == thermalModel)
			{
				return ambientTemperature;
			}
			else
			{
				// sqrt(CSA/π) is the radius of a round conductor of that area, so this is its
				// lateral surface, circumference times length. The temperature rise is then I²R
				// over convection times that surface. For example, I = 10, R = 0.01, coefficient
				// 10, CSA π and length 1 give 1/62.83 ≈ 0.016 above ambient.
				heatness = 2 * System.Math.PI * System.Math.Sqrt(CSA / System.Math.PI) *
					Length;
				result = (current * current * actualResistance) /
					(convectionCoefficient * heatness) + ambientTemperature;
				return result;
			}
		}

		public static double GetWireResistanceAtTemperature(double refR, double refT,
			double temperatureCoefficient)
		{
			double result = 0;
			// The target temperature is fixed at 20, whatever the real ambient is. For example,
			// refR 1, refT 40 and coefficient 0.004 give 1 × (1 − 0.08) = 0.92.
			double ambientTemperature = 20;
			result = refR * (1 + temperatureCoefficient * (ambientTemperature - refT));
			return result;
		}

		public static double GetWireCSAFromSpec(string wirespec)
		{
			string[] spec = new string[2] { "", "" };
			string strNo = "0";
			string strDia = "0";
			double No = 0;
			double Dia = 0;

			// Only the listed strand specs are recognised. Matching is exact, so spaces or another
			// format fall to the 0.00001 default.
			if (wirespec == "19/.29")
			{
				spec[0] = "19";
				spec[1] = ".29";
			}
			else if (wirespec == "16/.2")
			{
				spec[0] = "16";
				spec[1] = ".2";
			}
			else if (wirespec == "32/.2")
			{
				spec[0] = "32";
				spec[1] = ".2";
			}
			else if (wirespec == "18/.3")
			{
				spec[0] = "18";
				spec[1] = ".3";
			}
			else if (wirespec == "19/.32")
			{
				spec[0] = "19";
				spec[1] = ".32";
			}
			else if (wirespec == "28/.3")
			{
				spec[0] = "28";
				spec[1] = ".3";
			}
			else if (wirespec == "247/.32")
			{
				spec[0] = "247";
				spec[1] = ".32";
			}
			else
			{
				return 0.00001;
			}
			strNo = spec[0];
			strDia = spec[1];
			No = Convert.ToDouble(strNo);
			Dia = Convert.ToDouble(strDia);
			// Strand count times the area of one strand, with 3.14 used for π. For example,
			// "19/.29" gives 19 × 3.14 × 0.145² ≈ 1.254.
			return 3.14 * No * (Dia / 2) * (Dia / 2);
		}

		public static string GetWireSpec(double WireCSA)
		{
			string wireSpec = "";
			// No cross-section (zero or less) keeps 19/.29; a real one takes the smallest band that holds it.
			if (WireCSA <= 0)
			{
				wireSpec = "19/.29";
			}
			else if (WireCSA <= 0.5)
			{
				wireSpec = "16/.2";
			}
			else if (WireCSA <= 1)
			{
				wireSpec = "32/.2";
			}
			else if (WireCSA <= 1.25)
			{
				wireSpec = "18/.3";
			}
			else if (WireCSA <= 1.5)
			{
				wireSpec = "19/.32";
			}
			else if (WireCSA <= 2)
			{
				wireSpec = "28/.3";
			}
			else if (WireCSA <= 20)
			{
				wireSpec = "247/.32";
			}
			else
			{
				wireSpec = "Error";
			}
			return wireSpec;
		}

		public static double GetWireTemp(string WireType)
		{
			// Each type is matched exactly. AV, AVS, AVSS, AV-V and ABF give 80; AEX, AEXF, APX,
			// APXF and HBC give 120. AVX, AVXF and any unlisted type give 100.
			double wireTemp = 0;
			if (WireType == "AV")
			{
				wireTemp = 80;
			}
			else if (WireType == "AVS")
			{
				wireTemp = 80;
			}
			else if (WireType == "AVSS")
			{
				wireTemp = 80;
			}
			else if (WireType == "AV-V")
			{
				wireTemp = 80;
			}
			else if (WireType == "ABF")
			{
				wireTemp = 80;
			}
			else if (WireType == "AEX")
			{
				wireTemp = 120;
			}
			else if (WireType == "AEXF")
			{
				wireTemp = 120;
			}
			else if (WireType == "APX")
			{
				wireTemp = 120;
			}
			else if (WireType == "APXF")
			{
				wireTemp = 120;
			}
			else if (WireType == "HBC")
			{
				wireTemp = 120;
			}
			else if (WireType == "AVX")
			{
				wireTemp = 100;
			}
			else if (WireType == "AVXF")
			{
				wireTemp = 100;
			}
			else
			{
				wireTemp = 100;
			}
			return wireTemp;
		}

		public static double GetWireInsThickness(double WireCSA, string WireType)
		{
			// Within a listed type, the first band whose limit holds the CSA wins. A CSA above the
			// last band of that type keeps the initial 0, while any type not listed gets 0.3. For
			// example, AVS at 2.5 gives 0.6, and AVS at 10 gives 0.
			double insThickness = 0;
			if (WireType == "ABF")
			{
				if (WireCSA <= 1.25)
				{
					insThickness = 0.3;
				}
				else if (WireCSA <= 2)
				{
					insThickness = 0.4;
				}
			}
			else if (WireType == "ABX")
			{
				if (WireCSA <= 1.25)
				{
					insThickness = 0.3;
				}
				else if (WireCSA <= 2)
				{
					insThickness = 0.4;
				}
			}
			else if (WireType == "ABXF")
			{
				if (WireCSA <= 0.85)
				{
					insThickness = 0.5;
				}
				else if (WireCSA <= 2)
				{
					insThickness = 0.6;
				}
				else if (WireCSA <= 3)
				{
					insThickness = 0.7;
				}
				else if (WireCSA <= 8)
				{
					insThickness = 0.8;
				}
				else if (WireCSA <= 12)
				{
					insThickness = 1;
				}
				else if (WireCSA <= 20)
				{
					insThickness = 1.1;
				}
				else if (WireCSA <= 40)
				{
					insThickness = 1.4;
				}
				else if (WireCSA <= 50)
				{
					insThickness = 1.6;
				}
			}
			else if (WireType == "APX")
			{
				if (WireCSA <= 1.25)
				{
					insThickness = 0.3;
				}
				else if (WireCSA <= 2.5)
				{
					insThickness = 0.4;
				}
			}
			else if (WireType == "APXF")
			{
				if (WireCSA <= 1.25)
				{
					insThickness = 0.3;
				}
				else if (WireCSA <= 2.5)
				{
					insThickness = 0.4;
				}
			}
			else if (WireType == "AV-V")
			{
				if (WireCSA <= 5)
				{
					insThickness = 0.8;
				}
				else if (WireCSA <= 50)
				{
					insThickness = 1.0;
				}
				else if (WireCSA <= 100)
				{
					insThickness = 1.4;
				}
			}
			else if (WireType == "AVS")
			{
				if (WireCSA <= 2)
				{
					insThickness = 0.5;
				}
				else if (WireCSA <= 3)
				{
					insThickness = 0.6;
				}
				else if (WireCSA <= 5)
				{
					insThickness = 0.7;
				}
				else if (WireCSA <= 8)
				{
					insThickness = 0.9;
				}
			}
			else if (WireType == "AVSS")
			{
				if (WireCSA <= 1.25)
				{
					insThickness = 0.3;
				}
				else if (WireCSA <= 2)
				{
					insThickness = 0.4;
				}
			}
			else
			{
				insThickness = 0.3;
			}
			return insThickness;
		}

		public static double GetWireHeatResistance(double outsideDiameter, double
			copperDiameter, double wireSurfaceHeat)
		{
			// The first term scales the log of the diameter ratio and divides it by the log of a
			// fixed constant. The second term spreads 10 times the surface heat over π times the
			// outside diameter. Equal diameters make the first term zero. A non-positive ratio
			// makes Math.Log return NaN or negative infinity.
			return (954.9296585513721 * System.Math.Log(outsideDiameter /
				copperDiameter)) / System.Math.Log(2.7182818284590451) + (10 *
				wireSurfaceHeat) / (System.Math.PI * outsideDiameter);
		}

		public static double GetWireResistanceAtTemp(double unitResistance, double
			wireTemp)
		{
			// A zero temperature is read as unset and replaced by 23. For example, unit resistance
			// 10 then gives 10 × (1 + 0.00393 × 3) ≈ 10.118.
			if (wireTemp == 0) wireTemp = 23;

            return unitResistance * (1 + 0.00393 * (wireTemp - 20)); 
		}

		public static double GetWireRatedCurrentIxrara(double maxCurrent)
		{
			// Returns its input unchanged.
			return maxCurrent * 1;
		}

		public static Dictionary<string, double> GetWireInfoValue()
		{
			// The template holds a double for every key, including "Wire Type" and "Wire Spec",
			// and all start at zero. Keys keep their exact spellings, such as "Currnet".
			Dictionary<string, double> wire = new Dictionary<string, double>();
			wire.Add("Rated/Max Current", 0);
			wire.Add("Currnet", 0);
			wire.Add("Surface Heat", 0);
			wire.Add("Heat Resistance", 0);
			wire.Add("Resistance At Temp", 0);
			wire.Add("Unit Resistance", 0);
			wire.Add("Ambient Temp", 0);
			wire.Add("Wire Temp", 0);
			wire.Add("Wire Type", 0);
			wire.Add("CSA", 0);
			wire.Add("Voltage", 0);
			wire.Add("Resistance", 0);
			wire.Add("Melt Time", 0);
			wire.Add("Temperature", 0);
			wire.Add("Wire Spec", 0);
			wire.Add("Length", 0);

			return wire;
		}

		public static Dictionary<string, double> GetPowerInfoValue()
		{
			Dictionary<string, double> power = new Dictionary<string, double>();
			power.Add("Voltage", 0);
			power.Add("Load", 0);

			return power;
		}

        #region New Value Calculate

        /// <summary>
        /// Computes the load-pin voltages and the drop across the load for one voltage-drop row.
        /// The two correction resistances and every route resistance from the power-out pin to the
        /// routing-start pin form one series path. This path is fed to the dictionary overload of
        /// GetVoltage once for each pin.
        /// </summary>
        public static Dictionary<string, string> GetVoltageDropValue(GridView gv, int rownum, Dictionary<string, Dictionary<string, Dictionary<string, string>>> _sroutings
          , ProjectDB _project, Dictionary<string, DesignDB> _designs, Dictionary<string, string> _pindesignmap
          , Dictionary<string, string> _couductordesignmap, Dictionary<string, EntityManager> _ems, Dictionary<string, LibInfo> libinfo)
        {
            Dictionary<string, string> returndatas = new Dictionary<string, string>();
            Dictionary<string, double> values = new Dictionary<string, double>();
            List<string> loadid = new List<string>();
            double sumR = 0;
            // Each cell is read through ToString, so a row whose cell value is null throws here
            // before any work is done.
            string cr1 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance1]).ToString();
            string cr2 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance2]).ToString();
            string ac = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.AppliedV]).ToString();
            double d1 = Arrange.TransferDouble(cr1);
            double d2 = Arrange.TransferDouble(cr2);
            double applyV = Arrange.TransferDouble(ac);
            string ool = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.PowerOutPinId]).ToString();
            string starenttbl = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.RoutingStartPinId]).ToString();
            string load = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.VoltageDropTableCol.LoadId]).ToString();
            sumR = d1 + d2;
            // Indexing _sroutings throws KeyNotFoundException when the row's power-out pin or
            // start pin has no routing entry. Only pins found in _pindesignmap are checked. A pin
            // whose connector parent equals the row's load id marks where the walk in GetVoltage
            // stops.
            foreach
                    (KeyValuePair<string, string> routingpin in _sroutings[ool][starenttbl])
            {
                if (_pindesignmap.ContainsKey(routingpin.Key))
                {
                    SchmConn schmConn = EntityGetFunction.GetSchmConn(routingpin.Key, "", _designs[_pindesignmap[routingpin.Key]], _ems);
                    if (load == schmConn.ParentId)
                    {
                        loadid.Add(routingpin.Key);
                    }
                }
            }
            // The correction resistances are added before the route entries, so the reversed walk
            // in GetVoltage meets them after all route entries.
            values.Add(ConnectionAnaylsisCol.CorrectionResistance1, d1);
            values.Add(ConnectionAnaylsisCol.CorrectionResistance2, d2);
            Dictionary<string, double> rs
                = Arrange.GetSumResistanceList(_sroutings, _project, _designs, _ems
                , _pindesignmap, _couductordesignmap, libinfo, ool, starenttbl, "");

            // Adding a route key that is already present, such as one equal to a correction column
            // name, would throw from Dictionary.Add.
            foreach (KeyValuePair<string, double> s in rs)
            {
                values.Add(s.Key, s.Value);
                sumR += s.Value;
            }
            // The same path is evaluated twice; pin 2 differs only by also counting the load's own
            // resistance. The drop pin1V − pin2V is therefore current times that resistance.
            double pin1V = ECalculation.GetVoltage(values, applyV, loadid, false);
            double pin2V = ECalculation.GetVoltage(values, applyV, loadid, true);
            returndatas.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage, Arrange.SetStringTransfer(pin1V));
            returndatas.Add(ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage, Arrange.SetStringTransfer(pin2V));
            returndatas.Add(ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop, Arrange.SetStringTransfer(pin1V - pin2V));
            returndatas.Add(ConnectionAnaylsisCol.TotalR, Arrange.SetStringTransfer(sumR));
            return returndatas;
        }

        #region ShortCurrent

        /// <summary>
        /// Short-current check for one row. Two route sums are made with Arrange.GetSumResistance:
        /// one with an empty switch argument, and one with the row's entry from _PathSwitch. Both
        /// add the same two correction resistances.
        /// </summary>
        public static Dictionary<string,string> GetShortCurrentValue(GridView gv, int rownum, Dictionary<string, Dictionary<string, Dictionary<string, string>>> _sroutings
      ,ProjectDB _project, Dictionary<string,DesignDB> _designs, Dictionary<string,string> _pindesignmap
      , Dictionary<string,string> _couductordesignmap, Dictionary<string,EntityManager> _ems, Dictionary<string,LibInfo> libinfo
        , Dictionary<string,string> _PathSwitch)
        {
            Dictionary<string, string> r = new Dictionary<string, string>();
            string powerOutPinId = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.PowerOutPinId]).ToString();
            string routingStartPinId = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.RoutingStartPinId]).ToString();
            string cr1 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance1]).ToString();
            string cr2 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance2]).ToString();
            string cc = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCorrectionCurrent]).ToString();
            string av = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.AppliedV]).ToString();
            // The unit text Unit.Current is stripped from the fuse-capacity cell before it is
            // parsed as a number.
            string fc = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.ShortCurrentTableCol.FuseCapacity]).ToString().Replace(Unit.Current, "");
            double d1 = Arrange.TransferDouble(cr1);
            double d2 = Arrange.TransferDouble(cr2);
            double d3 = Arrange.TransferDouble(cc);
            double applyV = Arrange.TransferDouble(av);
            double fuseCapacity = Arrange.TransferDouble(fc);
            double AllSumR = Arrange.GetSumResistance(_sroutings, _project, _designs, _ems
     , _pindesignmap, _couductordesignmap, libinfo, powerOutPinId, routingStartPinId,"");
            // _PathSwitch must hold the row's routing-start pin, or the indexer throws
            // KeyNotFoundException.
            double NormalSumR = Arrange.GetSumResistance(_sroutings, _project, _designs, _ems
     , _pindesignmap, _couductordesignmap, libinfo, powerOutPinId, routingStartPinId, _PathSwitch[routingStartPinId]);

            AllSumR = AllSumR + d1 + d2;
            NormalSumR = NormalSumR + d1 + d2;
            // The value labelled NormalCurrent uses the sum with the empty switch argument, while
            // ShortCurrnet uses the sum with the switch entry.
            double NormalCurrent = ECalculation.GetCurrent_VR(applyV, AllSumR);
            double ShortCurrnet = ECalculation.GetCurrent_VR(applyV, NormalSumR);
            // The correction factor applies only when it is positive; zero or a negative value
            // leaves the current as computed.
            if (d3 > 0) ShortCurrnet *= d3;
            // Shown as a percentage of fuse capacity. For example, 12 V over 0.1 Ω is 120 A; a
            // factor of 1.5 makes it 180 A, which is 600% of a 30 A fuse. A zero capacity gives
            // infinity.
            double ShortCurrentPercent = (ShortCurrnet / fuseCapacity) * 100;
            r.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet,Arrange.SetStringTransfer(NormalCurrent));
            r.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet, Arrange.SetStringTransfer(ShortCurrnet));
            r.Add(ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent, Arrange.SetStringTransfer(ShortCurrentPercent));
            r.Add(ConnectionAnaylsisCol.TotalR, Arrange.SetStringTransfer(NormalSumR));

            return r;
        }

        /// <summary>
        /// Works only from the row's own cells: base resistance plus both corrections form the
        /// total, and applied voltage over that total gives the current.
        /// </summary>
        public static Dictionary<string,string> GetNormalCurrentValue(GridView gv,int rownum)
        {
            Dictionary<string, string> returndatas = new Dictionary<string, string>();
            string av = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.AppliedV]).ToString();
            string br = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.BaseR]).ToString();
            string cr1 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance1]).ToString();
            string cr2 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance2]).ToString();
            string ac = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.AllowableCurrnet]).ToString();
            double baseR = Arrange.TransferDouble(br);
            double d1 = Arrange.TransferDouble(cr1);
            double d2 = Arrange.TransferDouble(cr2);
            double applyV = Arrange.TransferDouble(av);
            double allowableCurrent = Arrange.TransferDouble(ac);
            double sumR = baseR + d1 + d2;
            double current = ECalculation.GetCurrent(applyV, sumR);
            // TotalR is written with plain ToString, while the current goes through
            // Arrange.SetStringTransfer, so the two may be formatted differently.
            returndatas.Add(ConnectionAnaylsisCol.TotalR, sumR.ToString());
            returndatas.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Currnet, Arrange.SetStringTransfer(current));
            // Sets exactly one result per row. A zero allowable current gives "Not Allowable
            // Currnet"; otherwise the result is "OK" when the allowable current is at least the
            // computed one and "Waring" when it is lower. For example, 12 V over 2 + 0.5 + 0.5 Ω
            // gives 4 A, which is "OK" against an allowable 5.
            if (allowableCurrent != 0 && allowableCurrent < current)
                returndatas.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Result, "Waring");
            else if (allowableCurrent != 0 && allowableCurrent >= current)
                returndatas.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Result, "OK");
            else if (allowableCurrent == 0)
                returndatas.Add(ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.Result, "Not Allowable Currnet");

            return returndatas;
        }

        /// <summary>
        /// Repeats the normal-current check, scaling the current by the short-correction factor
        /// when that factor is positive. The allowable current is read from the normal-circuit
        /// column, while the results are written under the short-circuit column names.
        /// </summary>
        public static Dictionary<string,string> GetShortCurrentValue(GridView gv,int rownum)
        {
            Dictionary<string, string> returndatas = new Dictionary<string, string>();
            string av = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.AppliedV]).ToString();
            string br = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.BaseR]).ToString();
            string cr1 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance1]).ToString();
            string cr2 = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.CorrectionResistance2]).ToString();
            string sc = gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCorrectionCurrent]).ToString();
            string ac =gv.GetRowCellValue(rownum, gv.Columns[ConnectionAnaylsisCol.NormalCircuitAllowableCurrentCol.AllowableCurrnet]).ToString();
            double baseR = Arrange.TransferDouble(br);
            double d1 = Arrange.TransferDouble(cr1);
            double d2 = Arrange.TransferDouble(cr2);
            double applyV = Arrange.TransferDouble(av);
            double d3 = Arrange.TransferDouble(sc);
            double allowableCurrent = Arrange.TransferDouble(ac);
            double sumR = baseR + d1 + d2;
            double current = ECalculation.GetCurrent_VR(applyV, sumR);
            // For example, 12 V over 3 Ω is 4 A; a factor of 2 makes it 8 A, which gives "Waring"
            // against an allowable 5.
            if (d3 > 0) current *= d3;
            returndatas.Add(ConnectionAnaylsisCol.TotalR, sumR.ToString());
            returndatas.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.ShortCurrnet, Arrange.SetStringTransfer(current));
            if (allowableCurrent != 0 && allowableCurrent < current)
                returndatas.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.Result, "Waring");
            else if (allowableCurrent != 0 && allowableCurrent >= current)
                returndatas.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.Result, "OK");
            else if (allowableCurrent == 0)
                returndatas.Add(ConnectionAnaylsisCol.ShortCircuitAllowableCurrentCol.Result, "Not Allowable Currnet");

            return returndatas;

        }
        #endregion

        #endregion
    }
}
