/*
 * Computes man-hour figures for lists of parts and crimp results, and evaluates small formula
 * strings. SumAndDictribute numbers the part categories and gives each part its share of its
 * category's TotalMH. reCalculateResultForm reads the Category and GRatio values that
 * SumAndDictribute sets, so SumAndDictribute runs first whenever those values are not already
 * filled. From them it derives daily capacity, per-step loads and rounded whole counts per
 * category, and it can then shift those counts toward a target ratio. FomulaCalculateStr passes
 * text through Parser, InfixToPostfix and PostFixEvaluator, and can choose between two branches by
 * a condition. GetCrimpNeedTime adds up quantity times seconds-per-piece for each part number, and
 * ConfigValueDic maps text labels and plant codes to numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WiringSystem.Presentor.ManHour
{
    public partial class MhHelper
    {
        /// <summary>
        /// 재작업계산, 라인밸런스
        /// </summary>
        /// <param name="resultData"></param>
        public static void SumAndDictribute(List<MH_Result_Part> resultData)
        {
            // Maps each grouping key to its category number. Numbers start at 1 and follow the
            // order in which keys first appear, so 0 is never handed out as a real category.
            Dictionary<string, int> dics = new Dictionary<string, int>();
            int categoryCount = 0;
            // Only the first part is checked. When it is 0, every part in the list is renumbered;
            // otherwise all existing categories are kept as they are. An empty list throws here
            // because index 0 does not exist.
            if (resultData[0].Category == 0)
            {
                foreach (MH_Result_Part items in resultData)
                {
                    // Parts of one Project and Item whose PartNumber ends with the same text after
                    // the last '-' share a key. For example, A-100 and B-100 in the same project
                    // and item fall together, and a part number without any '-' uses the whole
                    // string.
                    string key = items.Project + "|" + items.Item + "|" + items.PartNumber.Split('-').Last();

                    if (!dics.ContainsKey(key))
                    {
                        // The counter grows only for a key not seen before, so category numbers
                        // stay consecutive with no gaps.
                        categoryCount++;
                        dics.Add(key, categoryCount);
                    }

                    // Every part gets its key's category number, including parts whose key was
                    // already seen earlier in the list.
                    items.Category = dics[key];
                }
            }

            // The first pass totals TotalMH per category, keyed by the category number as text, so
            // the second pass can divide by the total.
            Dictionary<string, double> categoryMHDics = new Dictionary<string, double>();
            foreach (MH_Result_Part item in resultData)
            {
                string catKey = item.Category.ToString();
                if (!categoryMHDics.ContainsKey(catKey)) categoryMHDics.Add(catKey, 0);
                categoryMHDics[catKey] += item.TotalMH;
            }

            // The second pass sets GRatio to the part's share of its category total, rounded to
            // two decimals. Parts with 30 and 70 get 0.3 and 0.7, while three equal parts get 0.33
            // each, so the shares can add up to slightly under 1.
            foreach (MH_Result_Part item in resultData)
            {
                string catKey = item.Category.ToString();
                // A category whose total is 0 gives every member a GRatio of 0 instead of dividing
                // by zero; reCalculateResultForm later treats that 0 as a full share of 1.
                decimal value = categoryMHDics[catKey] == 0 ? decimal.Zero : Math.Round(Convert.ToDecimal(item.TotalMH / categoryMHDics[catKey]), 2);
                item.GRatio = Convert.ToDouble(value);
            }
        }

        /// <summary>
        /// Fills per-part work hours, capacity, step loads and whole-number counts, with the counts
        /// shared by every part of a category. Leaving FormRatio at double.MaxValue skips
        /// balancing. Any other value is a target percentage compared with CR_Ratio: above target,
        /// counts are added to the 36 group; below what one count fewer would allow, counts are
        /// taken from other groups.
        /// </summary>
        public static void reCalculateResultForm(List<MH_Result_Part> resultData, MH_Place_Info_Assy mPlace, double FormRatio = double.MaxValue)
        {
            //공수기준
            Dictionary<string, double> GRCatDics = new Dictionary<string, double>();

            // key holds the category as text, and key2 holds the category plus a group suffix such
            // as "|32". Both are reused by every loop below.
            string key = "";
            string key2 = "";
            foreach (var item in resultData)
            {
                // A GRatio of 0, as produced by a zero category total, counts here as a full share
                // of 1.
                double rAtio = item.GRatio == 0 ? 1 : item.GRatio;
                // Each part gets OfficeHour scaled by its share; with OfficeHour 8 and GRatio 0.25
                // that is 2 hours. The calculated and modified hours start out equal.
                item.WHour_Cal = mPlace.OfficeHour * rAtio;
                item.WHour_Mod = mPlace.OfficeHour * rAtio;
                // UPH_Cal spreads Plan_D over those hours and UPH_Mod rounds it up: 100 over 2
                // hours is exactly 50, while 101 gives 50.5 and then 51. A WHour_Mod of 0 makes
                // UPH_Cal infinite or NaN, and the Convert.ToInt32 below then throws
                // OverflowException.
                item.UPH_Cal = item.Plan_D / item.WHour_Mod;
                item.UPH_Mod = Math.Ceiling(item.UPH_Cal);
                // Convert.ToInt32 rounds to the nearest integer with ties going to the even
                // number, so 126.5 becomes 126 and 127.5 becomes 128.
                item.Capa_D = Convert.ToInt32(item.UPH_Mod * item.WHour_Mod);
                // Capa_M is Capa_D repeated over OfficeDay days, for example 102 × 22 = 2244, and
                // is rounded again the same way when OfficeDay has a fraction.
                item.Capa_M = Convert.ToInt32(item.Capa_D * mPlace.OfficeDay);
                item.TotalWork = item.TotalMH * item.Capa_D;
                // UPMH uses the OG_Total already stored on the part. This method assigns OG_Total
                // only further down, so UPMH reflects the value the part held before this call; a
                // stored 0 gives 0.
                item.UPMH = item.OG_Total == 0 ? 0 : (item.UPH_Mod / item.OG_Total);
                item.MH = item.TotalMH / 3600;

                // Sums the shares per category. Shares of 0.33, 0.33 and 0.33 give 0.99, and every
                // zero-share part adds a full 1.
                key = item.Category.ToString();
                if (!GRCatDics.ContainsKey(key)) GRCatDics.Add(key, 0);
                GRCatDics[key] += rAtio;
            }

            Dictionary<string, double> catSumDictionary = new Dictionary<string, double>();
            Dictionary<string, double> catModDictionary = new Dictionary<string, double>();
            Dictionary<string, double> catSum = new Dictionary<string, double>();

            // Records each distinct category once, in first-seen order, which is the order the
            // balancing loop visits categories.
            List<int> valueList = new List<int>();
            //Subtime_Cal, WireHook_Cal, WireTapping_Cal, WireClip_Cal, WireAfter1_Cal, WireGetClip_Cal, WireCircuit_Cal, WireAfter2_Cal, WireVision_Cal, CoverJoin_Cal, WireStrt_Cal, WireWrap_Cal
            foreach (MH_Result_Part item in resultData)
            {
                if (!valueList.Contains(item.Category)) valueList.Add(item.Category);

                key = item.Category.ToString();
                // Dividing by the category's summed share normalizes the loads. Shares totalling
                // 0.99 raise every load by about 1%, while zero-share parts counted as 1 push the
                // sum above 1 and lower every load.
                double gRatio = GRCatDics[key];

                // A step's load is the time that step needs for Capa_D pieces, divided by the
                // office time in seconds (OfficeHour × 3600) and by the category share. With
                // Capa_D 480, Subtime 60, OfficeHour 8 and gRatio 1 this is 480 × 60 / 28800 =
                // 1.0.
                item.Subtime_Cal = item.Capa_D * item.Subtime / (mPlace.OfficeHour * 3600) / gRatio;
                // Group keys pair the category with a suffix; the 32 group holds Subtime alone.
                // The loads of all parts in a category are summed under one key.
                key2 = key + "|32";
                if (!catSumDictionary.ContainsKey(key2)) catSumDictionary.Add(key2, 0);
                catSumDictionary[key2] += item.Subtime_Cal;

                // Hook, tapping (taken from WireAssy) and clip loads are pooled into the single 36
                // group, which later becomes WireAssy_Mod for every part of the category.
                item.WireHook_Cal = item.Capa_D * item.WireHook / (mPlace.OfficeHour * 3600) / gRatio;
                item.WireTapping_Cal = item.Capa_D * item.WireAssy / (mPlace.OfficeHour * 3600) / gRatio;
                item.WireClip_Cal = item.Capa_D * item.WireClip / (mPlace.OfficeHour * 3600) / gRatio;
                key2 = key + "|36";
                if (!catSumDictionary.ContainsKey(key2)) catSumDictionary.Add(key2, 0);
                catSumDictionary[key2] += item.WireHook_Cal;
                catSumDictionary[key2] += item.WireTapping_Cal;
                catSumDictionary[key2] += item.WireClip_Cal;


                item.WireAfter1_Cal = item.Capa_D * item.WireAfter1 / (mPlace.OfficeHour * 3600) / gRatio;
                key2 = key + "|38";
                if (!catSumDictionary.ContainsKey(key2)) catSumDictionary.Add(key2, 0);
                catSumDictionary[key2] += item.WireAfter1_Cal;

                item.WireGetClip_Cal = item.Capa_D * item.WireGetClip / (mPlace.OfficeHour * 3600) / gRatio;
                key2 = key + "|40";
                if (!catSumDictionary.ContainsKey(key2)) catSumDictionary.Add(key2, 0);
                catSumDictionary[key2] += item.WireGetClip_Cal;

                item.WireCircuit_Cal = item.Capa_D * item.WireCircuit / (mPlace.OfficeHour * 3600) / gRatio;
                key2 = key + "|42";
                if (!catSumDictionary.ContainsKey(key2)) catSumDictionary.Add(key2, 0);
                catSumDictionary[key2] += item.WireCircuit_Cal;


                item.WireAfter2_Cal = item.Capa_D * item.WireAfter2 / (mPlace.OfficeHour * 3600) / gRatio;
                key2 = key + "|44";
                if (!catSumDictionary.ContainsKey(key2)) catSumDictionary.Add(key2, 0);
                catSumDictionary[key2] += item.WireAfter2_Cal;

                item.WireVision_Cal = item.Capa_D * item.WireVision / (mPlace.OfficeHour * 3600) / gRatio;
                key2 = key + "|46";
                if (!catSumDictionary.ContainsKey(key2)) catSumDictionary.Add(key2, 0);
                catSumDictionary[key2] += item.WireVision_Cal;

                item.CoverJoin_Cal = item.Capa_D * item.CoverJoin / (mPlace.OfficeHour * 3600) / gRatio;
                key2 = key + "|48";
                if (!catSumDictionary.ContainsKey(key2)) catSumDictionary.Add(key2, 0);
                catSumDictionary[key2] += item.CoverJoin_Cal;

                item.WireStrt_Cal = item.Capa_D * item.WireStrt / (mPlace.OfficeHour * 3600) / gRatio;
                key2 = key + "|50";
                if (!catSumDictionary.ContainsKey(key2)) catSumDictionary.Add(key2, 0);
                catSumDictionary[key2] += item.WireStrt_Cal;

                item.WireWrap_Cal = item.Capa_D * item.WireWrap / (mPlace.OfficeHour * 3600) / gRatio;
                key2 = key + "|52";
                if (!catSumDictionary.ContainsKey(key2)) catSumDictionary.Add(key2, 0);
                catSumDictionary[key2] += item.WireWrap_Cal;

                // The feeder load omits the Capa_D factor used by the other steps and is left out
                // of OG_Cal; it only feeds Feeder_Mod and OG_Direct.
                item.Feeder_Cal = item.Feeder / (mPlace.OfficeHour * 3600) / gRatio;
                key2 = key + "|54";
                if (!catSumDictionary.ContainsKey(key2)) catSumDictionary.Add(key2, 0);
                catSumDictionary[key2] += item.Feeder_Cal;

                // OG_Cal adds up the twelve per-step loads of this part, without the feeder. Its
                // category total is what balancing measures counts against.
                item.OG_Cal = item.Subtime_Cal + item.WireHook_Cal + item.WireTapping_Cal + item.WireClip_Cal + item.WireAfter1_Cal + item.WireGetClip_Cal +
                    item.WireCircuit_Cal + item.WireAfter2_Cal + item.WireVision_Cal + item.CoverJoin_Cal + item.WireStrt_Cal + item.WireWrap_Cal;

                // catSum first holds the category's OG_Cal total. The "|OG_Mod" and "|CR_Ratio"
                // entries are added later for the balancing loop.
                key2 = key + "|OG_Cal";
                if (!catSum.ContainsKey(key2)) catSum.Add(key2, 0);
                catSum[key2] += item.OG_Cal;
            }

            // Each group total becomes a whole count by adding 0.95 and truncating, which rounds
            // up unless the fraction is under 0.05: 2.04 gives 2, 2.06 gives 3, and 0 stays 0.
            foreach (var item in catSumDictionary)
                catModDictionary.Add(item.Key, Math.Truncate(item.Value + 0.95));


            // Every part of a category receives the same group counts, because the counts are kept
            // per category and not per part.
            foreach (MH_Result_Part item in resultData)
            {
                key = item.Category.ToString();
                key2 = key + "|32";
                item.Subtime_Mod = catModDictionary[key2];

                key2 = key + "|36";
                item.WireAssy_Mod = catModDictionary[key2];

                key2 = key + "|38";
                item.WireAfter1_Mod = catModDictionary[key2];

                key2 = key + "|40";
                item.WireGetClip_Mod = catModDictionary[key2];
                key2 = key + "|42";
                item.WireCircuit_Mod = catModDictionary[key2];
                key2 = key + "|44";
                item.WireAfter2_Mod = catModDictionary[key2];
                key2 = key + "|46";
                item.WireVision_Mod = catModDictionary[key2];
                key2 = key + "|48";
                item.CoverJoin_Mod = catModDictionary[key2];
                key2 = key + "|50";
                item.WireStrt_Mod = catModDictionary[key2];
                key2 = key + "|52";
                item.WireWrap_Mod = catModDictionary[key2];
                key2 = key + "|54";
                item.Feeder_Mod = catModDictionary[key2];

                // OG_Mod adds the ten group counts without the feeder, which is carried separately
                // as OG_Direct and only joins them in OG_Total.
                item.OG_Mod = item.Subtime_Mod + item.WireAssy_Mod + item.WireAfter1_Mod + item.WireGetClip_Mod +
                    item.WireCircuit_Mod + item.WireAfter2_Mod + item.WireVision_Mod + item.CoverJoin_Mod + item.WireStrt_Mod + item.WireWrap_Mod;
                item.OG_Direct = item.Feeder_Mod;
                item.OG_Total = item.OG_Mod + item.OG_Direct;

                key2 = key + "|OG_Cal";
                // CR_Ratio expresses the category's total calculated load as a percentage of its
                // whole count, so 9.2 against 10 gives 92. An OG_Mod of 0 yields infinity or NaN
                // under double division.
                item.CR_Ratio = (catSum[key2] / item.OG_Mod) * 100;

                // Stores the category's OG_Mod and CR_Ratio for the balancing loop. Each part of a
                // category overwrites them with the same values, so the last write matches the
                // first.
                key2 = key + "|OG_Mod";
                if (!catSum.ContainsKey(key2)) catSum.Add(key2, 0);
                catSum[key2] = item.OG_Mod;

                key2 = key + "|CR_Ratio";
                if (!catSum.ContainsKey(key2)) catSum.Add(key2, 0);
                catSum[key2] = item.CR_Ratio;
            }

            // Without a target ratio, the counts from the rounding step are final and the second
            // copy pass below is skipped.
            if (FormRatio == double.MaxValue) return;

            // Balances each category on its own, in the order recorded in valueList, changing only
            // that category's group counts and catSum entries.
            foreach (int item in valueList)
            {
                key = item.ToString();

                // Repeats until CalculatorValue reports the target as met, or until the removal
                // branch finds that nothing more should be taken.
                while (true)
                {
                    int count = CalculatorValue((double)catSum[key + "|OG_Cal"], (double)catSum[key + "|OG_Mod"], (double)catSum[key + "|CR_Ratio"], FormRatio);
                    if (count == 0)
                    {
                        break;
                    }
                    else if (count == 1)
                    {
                        // A ratio above the target adds one count to the 36 group and updates
                        // OG_Mod and CR_Ratio together; a category at 9.2 over 10 becomes 9.2 over
                        // 11, about 83.6.
                        catModDictionary[key + "|36"] += 1;
                        catSum[key + "|OG_Mod"] += 1;
                        catSum[key + "|CR_Ratio"] = (catSum[key + "|OG_Cal"] / catSum[key + "|OG_Mod"]) * 100;
                    }
                    else if (count == -1)
                    {
                        // sumTime and sumMod cover the same ten groups as OG_Mod, leaving out the
                        // feeder group 54.
                        double sumTime = catSumDictionary[key + "|42"] + catSumDictionary[key + "|50"] + catSumDictionary[key + "|52"]
                            + catSumDictionary[key + "|48"] + catSumDictionary[key + "|46"] + catSumDictionary[key + "|44"] + catSumDictionary[key + "|40"] + catSumDictionary[key + "|38"] + catSumDictionary[key + "|32"] + catSumDictionary[key + "|36"];
                        double sumMod = catModDictionary[key + "|42"] + catModDictionary[key + "|50"] + catModDictionary[key + "|52"]
                            + catModDictionary[key + "|48"] + catModDictionary[key + "|46"] + catModDictionary[key + "|44"] + catModDictionary[key + "|40"] + catModDictionary[key + "|38"] + catModDictionary[key + "|32"] + catModDictionary[key + "|36"];

                        // Stops removing once the total count equals the calculated load total
                        // rounded up, for example loads of 9.2 against counts of 10.
                        if (Math.Ceiling(sumTime) == sumMod)
                        {
                            break;
                        }

                        // Stops when every group is already 0; combined with the greater-than-zero
                        // checks below, no count ever goes negative.
                        if (sumMod == 0)
                        {
                            break;
                        }


                        // Removes one count from the first group that still has any, in the fixed
                        // order 52, 50, 42, 48, 46, 44, 40, 38, 32 and finally 36; only one count
                        // is removed per pass of the loop.
                        if (catModDictionary[key + "|52"] > 0)
                            catModDictionary[key + "|52"] -= 1;
                        else if (catModDictionary[key + "|50"] > 0)
                            catModDictionary[key + "|50"] -= 1;
                        else if (catModDictionary[key + "|42"] > 0)
                            catModDictionary[key + "|42"] -= 1;
                        else if (catModDictionary[key + "|48"] > 0)
                            catModDictionary[key + "|48"] -= 1;
                        else if (catModDictionary[key + "|46"] > 0)
                            catModDictionary[key + "|46"] -= 1;
                        else if (catModDictionary[key + "|44"] > 0)
                            catModDictionary[key + "|44"] -= 1;
                        else if (catModDictionary[key + "|40"] > 0)
                            catModDictionary[key + "|40"] -= 1;
                        else if (catModDictionary[key + "|38"] > 0)
                            catModDictionary[key + "|38"] -= 1;
                        else if (catModDictionary[key + "|32"] > 0)
                            catModDictionary[key + "|32"] -= 1;
                        else if (catModDictionary[key + "|36"] > 0)
                            catModDictionary[key + "|36"] -= 1;

                        // OG_Mod is rebuilt from the group counts and CR_Ratio recomputed, so the
                        // next CalculatorValue call sees the reduced count.
                        sumMod = catModDictionary[key + "|42"] + catModDictionary[key + "|50"] + catModDictionary[key + "|52"]
                            + catModDictionary[key + "|48"] + catModDictionary[key + "|46"] + catModDictionary[key + "|44"] + catModDictionary[key + "|40"] + catModDictionary[key + "|38"] + catModDictionary[key + "|32"] + catModDictionary[key + "|36"];
                        catSum[key + "|OG_Mod"] = sumMod;
                        catSum[key + "|CR_Ratio"] = (catSum[key + "|OG_Cal"] / catSum[key + "|OG_Mod"]) * 100;
                    }
                }
            }

            //            Subtime_Mod, WireAssy_Mod, WireAfter1_Mod, WireGetClip_Mod, WireCircuit_Mod, WireAfter2_Mod, WireVision_Mod, CoverJoin_Mod, WireStrt_Mod, WireWrap_Mod
            foreach (MH_Result_Part item in resultData)
            {
                // Writes the balanced counts back to every part and recomputes OG_Mod, OG_Total
                // and CR_Ratio from them; the UPMH set in the first loop is not refreshed.
                key = item.Category.ToString();

                key2 = key + "|32";
                item.Subtime_Mod = catModDictionary[key2];

                key2 = key + "|36";
                item.WireAssy_Mod = catModDictionary[key2];

                key2 = key + "|38";
                item.WireAfter1_Mod = catModDictionary[key2];

                key2 = key + "|40";
                item.WireGetClip_Mod = catModDictionary[key2];
                key2 = key + "|42";
                item.WireCircuit_Mod = catModDictionary[key2];
                key2 = key + "|44";
                item.WireAfter2_Mod = catModDictionary[key2];
                key2 = key + "|46";
                item.WireVision_Mod = catModDictionary[key2];
                key2 = key + "|48";
                item.CoverJoin_Mod = catModDictionary[key2];
                key2 = key + "|50";
                item.WireStrt_Mod = catModDictionary[key2];
                key2 = key + "|52";
                item.WireWrap_Mod = catModDictionary[key2];
                key2 = key + "|54";
                item.Feeder_Mod = catModDictionary[key2];

                item.OG_Mod = item.Subtime_Mod + item.WireAssy_Mod + item.WireAfter1_Mod + item.WireGetClip_Mod +
                    item.WireCircuit_Mod + item.WireAfter2_Mod + item.WireVision_Mod + item.CoverJoin_Mod + item.WireStrt_Mod + item.WireWrap_Mod;
                item.OG_Direct = item.Feeder_Mod;
                item.OG_Total = item.OG_Mod + item.OG_Direct;

                key2 = key + "|OG_Cal";
                item.CR_Ratio = (catSum[key2] / item.OG_Mod) * 100;
            }
        }

        /// <summary>
        /// Decides the balancing step for one category. Returns 1 when the target tRatio is below
        /// CRRatio, 0 when it lies from sumMH/(modMH+1)×100 up to but not including
        /// sumMH/(modMH−1)×100, and -1 otherwise. With sumMH 9.2, modMH 11 and CRRatio about 83.6,
        /// a target of 85 falls between 76.7 and 92 and gives 0, 95 gives -1, and 80 gives 1. When
        /// modMH is 1 the upper bound divides by zero.
        /// </summary>
        private static int CalculatorValue(double sumMH, double modMH, double CRRatio, double tRatio)
        {
            if (tRatio < CRRatio)
                return 1;
            else if (tRatio >= (((sumMH / (modMH + 1)) * 100)) && tRatio < (((sumMH / (modMH - 1)) * 100)))
                return 0;
            else
                return -1;
        }

        /// <summary>
        /// Builds a new dictionary on every call, so a caller's changes do not reach other callers.
        /// The initializer uses Add, so a repeated key would throw ArgumentException at call time.
        /// Several labels share a value, each duplex size is listed with and without a thousands
        /// separator so both spellings resolve, and plant codes run from 0 to 36 in the order
        /// listed.
        /// </summary>
        public static Dictionary<string, double> ConfigValueDic()
        {
            Dictionary<string, double> dic = new Dictionary<string, double>()
            {
                //Project
                {"미사용", 1},
                {"적용", 0},
                {"미적용", 1},
                
                //ProductDivision
                {"대물류", 4},
                {"중물류", 3},
                {"소물류", 2},
                {"소형단선", 1},
                {"단선류", 0},
                //DuplexDivision
                {"H형", 3},
                {"4880", 2},
                {"3660", 1},
                {"2440", 0},
                {"4,880", 2},
                {"3,660", 1},
                {"2,440", 0},
                //TempSensing
                {"비젼검사기", 0},
                {"로봇비젼검사기", 1},
                {"비젼릴레이일체형", 2},
                //CheckStructure
                {"일반구조검사", 0},
                {"클립구조일체형", 1},
                {"회로구조일체형", 2},
                //Plant
                {"YH100", 0},
                {"YH104", 1},
                {"YH105", 2},
                {"YH106", 3},
                {"YH107", 4},
                {"YH108", 5},
                {"YH109", 6},
                {"YH110", 7},
                {"YH200", 8},
                {"YH201", 9},
                {"YH202", 10},
                {"YH372", 11},
                {"YH373", 12},
                {"YH400", 13},
                {"YH500", 14},
                {"YH501", 15},
                {"YH502", 16},
                {"YH700", 17},
                {"YH710", 18},
                {"YH720", 19},
                {"YH721", 20},
                {"YH722", 21},
                {"YH723", 22},
                {"YH725", 23},
                {"YH731", 24},
                {"YH732", 25},
                {"YH733", 26},
                {"YH739", 27},
                {"YH740", 28},
                {"YH762", 29},
                {"YH764", 30},
                {"YH765", 31},
                {"YH800", 32},
                {"YH810", 33},
                {"YH820", 34},
                {"YH830", 35},
                {"YH850", 36}
            };

            return dic;
        }

        /// <summary>
        /// Text before the first '?' is the condition, and the text after it is split at ':' into
        /// the true and false expressions. Only the first two pieces of each split are used, so a
        /// further '?' or ':' and everything after it are ignored. Without ':' the false expression
        /// is empty, and an empty expression computes to 0: "5&gt;3?10:20" gives 10, and
        /// "1&gt;3?10" gives 0.
        /// </summary>
        public static double FomulaCalculateStr(string strVal)
        {
            strVal = strVal.Trim();

            if (strVal.Contains("?"))
            {
                string[] sArray = strVal.Split('?');

                string condStr = sArray[0];
                string trueStr = "";
                string falseStr = "";

                if (sArray[1].Contains(":"))
                {
                    string[] sArry = sArray[1].Split(':');
                    trueStr = sArry[0];
                    falseStr = sArry[1];
                }
                else
                {
                    trueStr = sArray[1];
                }

                // Only the chosen branch is parsed and computed; the other branch is never
                // evaluated.
                return EvaluateStr(condStr) ? CalculateStr(trueStr) : CalculateStr(falseStr);
            }
            else
            {
                return CalculateStr(strVal);
            }
        }

        /// <summary>
        /// Runs the three stages with fresh instances each time, because Parser, InfixToPostfix and
        /// PostFixEvaluator each keep a list or stack between calls. "2+3*4" becomes 2 3 4 * + and
        /// computes to 14.
        /// </summary>
        private static double CalculateStr(string strVal)
        {
            Parser parser = new Parser();
            List<IElement> elements = parser.Parse(strVal);
            InfixToPostfix converter = new InfixToPostfix();
            elements = converter.ConvertFromInfixToPostFix(elements);
            PostFixEvaluator evaluator = new PostFixEvaluator();
            return evaluator.Calculate(elements);
        }

        /// <summary>
        /// Uses the same pipeline but ends in Evaluate, so comparisons and logic operators give 1
        /// or 0, and the final value counts as true when it is at least 0.9999.
        /// </summary>
        private static bool EvaluateStr(string condStr)
        {
            Parser parser = new Parser();
            List<IElement> elements = parser.Parse(condStr);
            InfixToPostfix converter = new InfixToPostfix();
            elements = converter.ConvertFromInfixToPostFix(elements);
            PostFixEvaluator evaluator = new PostFixEvaluator();
            return evaluator.Evaluate(elements);
        }

        #region Crimp
        /// <summary>
        /// Returns the total seconds per part number over every entry in each result's ResultMH,
        /// using the UPH table of the place whose Name equals the result's PlantName. A null list
        /// gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, double> GetCrimpNeedTime(IList<MH_Result_Crimp> resultMH)
        {
            Dictionary<string, double> workTimeDic = new Dictionary<string, double>();
            if (resultMH == null) return workTimeDic;

            // The place list is loaded once before the loop, and every result looks its plant up
            // in that same list.
            IList<MH_Place_Info_Crimp> mUPHList = HarnessAppSettings.ManHourManagerDB.Items<MH_Place_Info_Crimp>();

            foreach (MH_Result_Crimp rResult in resultMH)
            {
                // First throws InvalidOperationException when no place has a matching name.
                UPH_info UPH = mUPHList.First((MH_Place_Info_Crimp mUPH) => mUPH.Name.Equals(rResult.PlantName)).Crimp_UPH;
                string PartNumber = rResult.PartNumber;
                // Add throws ArgumentException if the same PartNumber appears twice in resultMH.
                workTimeDic.Add(PartNumber, 0);

                #region Crimp

                // Every value in ResultMH is added in. Each line pairs a quantity field with the
                // rate of the same name in UPH_info, and the lines that add 0 contribute nothing.
                foreach (var item in rResult.ResultMH.Values)
                {
                    workTimeDic[PartNumber] += nTime(item.CrimpNormalDuplex, UPH.CrimpNormalDuplex);
                    workTimeDic[PartNumber] += nTime(item.CrimpNormalDuplexMs, UPH.CrimpNormalDuplexMs);
                    workTimeDic[PartNumber] += nTime(item.CrimpNormalSide, UPH.CrimpNormalSide);
                    workTimeDic[PartNumber] += nTime(item.CrimpNormalSideMs, UPH.CrimpNormalSideMs);
                    workTimeDic[PartNumber] += nTime(item.CrimpNormalNone, UPH.CrimpNormalNone);
                    workTimeDic[PartNumber] += nTime(item.CrimpNormalNoneMs, UPH.CrimpNormalNoneMs);
                    workTimeDic[PartNumber] += nTime(item.CrimpNormalTwist, UPH.CrimpNormalTwist);
                    workTimeDic[PartNumber] += nTime(item.CrimpNormalMdps, UPH.CrimpNormalMdps);

                    workTimeDic[PartNumber] += nTime(item.CrimpDoubleDuplex, UPH.CrimpDoubleDuplex);
                    workTimeDic[PartNumber] += nTime(item.CrimpDoubleDuplexMs, UPH.CrimpDoubleDuplexMs);
                    workTimeDic[PartNumber] += nTime(item.CrimpDoubleSide, UPH.CrimpDoubleSide);
                    workTimeDic[PartNumber] += nTime(item.CrimpDoubleSideMs, UPH.CrimpDoubleSideMs);

                    workTimeDic[PartNumber] += nTime(item.CrimpSealDuplex, UPH.CrimpSealDuplex);
                    workTimeDic[PartNumber] += nTime(item.CrimpSealDuplexMs, UPH.CrimpSealDuplexMs);
                    workTimeDic[PartNumber] += nTime(item.CrimpSealSideNormal, UPH.CrimpSealSideNormal);
                    workTimeDic[PartNumber] += nTime(item.CrimpSealSideNormalMs, UPH.CrimpSealSideNormalMs);
                    workTimeDic[PartNumber] += nTime(item.CrimpSealSideNone, UPH.CrimpSealSideNone);
                    workTimeDic[PartNumber] += nTime(item.CrimpSealSideNoneMs, UPH.CrimpSealSideNoneMs);
                    workTimeDic[PartNumber] += nTime(item.CrimpSealSideSideDouble, UPH.CrimpSealSideSideDouble);
                    workTimeDic[PartNumber] += nTime(item.CrimpSealDuplexTwist, UPH.CrimpSealDuplexTwist);
                    workTimeDic[PartNumber] += nTime(item.CrimpSealSideTwist, UPH.CrimpSealSideTwist);

                    workTimeDic[PartNumber] += 0; //UsmWire는 다리가 생겼으니 Ls가 같음

                    workTimeDic[PartNumber] += nTime(item.SpecialCutShield1Core, UPH.SpecialCutShield1Core);
                    workTimeDic[PartNumber] += nTime(item.SpecialCutShield2Core, UPH.SpecialCutShield2Core);
                    workTimeDic[PartNumber] += nTime(item.SpecialCutShield3Core, UPH.SpecialCutShield3Core);
                    workTimeDic[PartNumber] += nTime(item.SpecialCutShield4Core, UPH.SpecialCutShield4Core);
                    workTimeDic[PartNumber] += nTime(item.SpecialCutShield5Core, UPH.SpecialCutShield5Core);
                    workTimeDic[PartNumber] += nTime(item.SpecialCutShield6Core, UPH.SpecialCutShield6Core);
                    workTimeDic[PartNumber] += nTime(item.SpecialCutShield7Core, UPH.SpecialCutShield7Core);
                    workTimeDic[PartNumber] += nTime(item.SpecialCutShield8Core, UPH.SpecialCutShield8Core);
                    workTimeDic[PartNumber] += nTime(item.SpecialCutShield9Core, UPH.SpecialCutShield9Core);
                    workTimeDic[PartNumber] += nTime(item.SpecialCutShield10Core, UPH.SpecialCutShield10Core);

                    workTimeDic[PartNumber] += nTime(item.SpecialCutTwistLeadWire, UPH.SpecialCutTwistLeadWire);

                    workTimeDic[PartNumber] += nTime(item.SpecialCut_050_080, UPH.SpecialCut_050_080);
                    workTimeDic[PartNumber] += nTime(item.SpecialCut_081_250, UPH.SpecialCut_081_250);
                    workTimeDic[PartNumber] += nTime(item.SpecialCut_251_600, UPH.SpecialCut_251_600);

                    workTimeDic[PartNumber] += nTime(item.SpecialCutBattLeadWire, UPH.SpecialCutBattLeadWire);

                    workTimeDic[PartNumber] += nTime(item.SpecialCutWheelSenserMarking, UPH.SpecialCutWheelSenserMarking);
                    workTimeDic[PartNumber] += nTime(item.SpecialCutWheelSenser, UPH.SpecialCutWheelSenser);

                    workTimeDic[PartNumber] += nTime(item.StripEpbStrip1, UPH.StripEpbStrip1);
                    workTimeDic[PartNumber] += nTime(item.StripEpbStrip2, UPH.StripEpbStrip2);
                    workTimeDic[PartNumber] += nTime(item.StripEpbStrip3, UPH.StripEpbStrip3);

                    workTimeDic[PartNumber] += nTime(item.SemiAutoSealStripCrimp, UPH.SemiAutoSealStripCrimp);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoStripCrimp, UPH.SemiAutoStripCrimp);

                    workTimeDic[PartNumber] += nTime(item.BCrimpStube, UPH.BCrimpStube);
                    workTimeDic[PartNumber] += nTime(item.BCrimpStubeShield, UPH.BCrimpStubeShield);
                    workTimeDic[PartNumber] += nTime(item.BCrimpPVC, UPH.BCrimpPVC);
                    workTimeDic[PartNumber] += nTime(item.BCrimpSleev, UPH.BCrimpSleev);
                    workTimeDic[PartNumber] += nTime(item.BCrimpInsulator, UPH.BCrimpInsulator);
                    workTimeDic[PartNumber] += nTime(item.BCrimpBracket, UPH.BCrimpBracket);
                    workTimeDic[PartNumber] += nTime(item.BCrimpGrommet, UPH.BCrimpGrommet);
                    workTimeDic[PartNumber] += nTime(item.BCrimpRubberCover, UPH.BCrimpRubberCover);

                    workTimeDic[PartNumber] += 0; //BCrimpLampSkin은 LS

                    workTimeDic[PartNumber] += nTime(item.BCrimpLampPVC, UPH.BCrimpLampPVC);
                    workTimeDic[PartNumber] += nTime(item.BCrimpLampHousing, UPH.BCrimpLampHousing);
                    workTimeDic[PartNumber] += nTime(item.BCrimpLampTube, UPH.BCrimpLampTube);
                    workTimeDic[PartNumber] += nTime(item.BCrimpLampInnerSeal, UPH.BCrimpLampInnerSeal);
                    workTimeDic[PartNumber] += nTime(item.BCrimpLampSeal, UPH.BCrimpLampSeal);

                    workTimeDic[PartNumber] += nTime(item.BCrimpSeal, UPH.BCrimpSeal);
                    workTimeDic[PartNumber] += nTime(item.BCrimpSealShield, UPH.BCrimpSealShield);
                    workTimeDic[PartNumber] += nTime(item.BCrimpShieldPull, UPH.BCrimpShieldPull);
                    workTimeDic[PartNumber] += nTime(item.BCrimpShield1StTaping, UPH.BCrimpShield1StTaping);
                    workTimeDic[PartNumber] += nTime(item.BCrimpShield1StSTube, UPH.BCrimpShield1StSTube);

                    workTimeDic[PartNumber] += 0; //BCrimpShield2ndTaping은 Shield1StTaping Ls

                    workTimeDic[PartNumber] += nTime(item.BCrimpShieldCut, UPH.BCrimpShieldCut);
                    workTimeDic[PartNumber] += nTime(item.BCrimpShieldInnerStrip, UPH.BCrimpShieldInnerStrip);
                    workTimeDic[PartNumber] += nTime(item.BCrimpTwistStrip, UPH.BCrimpTwistStrip);
                    workTimeDic[PartNumber] += nTime(item.BCrimpMJointStrip, UPH.BCrimpMJointStrip);
                    workTimeDic[PartNumber] += nTime(item.BCrimpEndingCut, UPH.BCrimpEndingCut);
                    workTimeDic[PartNumber] += nTime(item.BCrimpShieldCoreCut, UPH.BCrimpShieldCoreCut);

                    workTimeDic[PartNumber] += nTime(item.SemiAutoLampSJoint, UPH.SemiAutoLampSJoint);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoSJoint_050_Under, UPH.SemiAutoSJoint_050_Under);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoSJoint_051_080, UPH.SemiAutoSJoint_051_080);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoShield_050_Under, UPH.SemiAutoShield_050_Under);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoShield_051_080, UPH.SemiAutoShield_051_080);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoInnerShield, UPH.SemiAutoInnerShield);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoSeal_050_Under, UPH.SemiAutoSeal_050_Under);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoSeal_051_Over, UPH.SemiAutoSeal_051_Over);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoDouble_050_Under, UPH.SemiAutoDouble_050_Under);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoDouble_051_Over, UPH.SemiAutoDouble_051_Over);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoSquib, UPH.SemiAutoSquib);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoLamp, UPH.SemiAutoLamp);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoSmallWire, UPH.SemiAutoSmallWire);
                    workTimeDic[PartNumber] += nTime(item.SemiAuto_050_Under, UPH.SemiAuto_050_Under);
                    workTimeDic[PartNumber] += nTime(item.SemiAuto_051_080, UPH.SemiAuto_051_080);
                    workTimeDic[PartNumber] += nTime(item.SemiAuto_081_099, UPH.SemiAuto_081_099);
                    workTimeDic[PartNumber] += nTime(item.SemiAuto_100_200, UPH.SemiAuto_100_200);
                    workTimeDic[PartNumber] += nTime(item.SemiAuto_201_400, UPH.SemiAuto_201_400);
                    workTimeDic[PartNumber] += nTime(item.SemiAuto_401_Over, UPH.SemiAuto_401_Over);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoUsmSide, UPH.SemiAutoUsmSide);
                    workTimeDic[PartNumber] += nTime(item.SemiAutoUsmDuplex, UPH.SemiAutoUsmDuplex);

                    workTimeDic[PartNumber] += 0; //Special CutShield3Core은 Shield1Core Ls카피

                    workTimeDic[PartNumber] += nTime(item.EndingSJointTaping, UPH.EndingSJointTaping);
                    workTimeDic[PartNumber] += nTime(item.EndingShieldTaping, UPH.EndingShieldTaping);
                    workTimeDic[PartNumber] += nTime(item.EndingSpotTaping, UPH.EndingSpotTaping);
                    workTimeDic[PartNumber] += nTime(item.EndingSTubeRingTml, UPH.EndingSTubeRingTml);
                    workTimeDic[PartNumber] += nTime(item.EndingSTubeShield, UPH.EndingSTubeShield);
                    workTimeDic[PartNumber] += nTime(item.EndingSTubeJoint, UPH.EndingSTubeJoint);
                    workTimeDic[PartNumber] += nTime(item.EndingSTubeSmall, UPH.EndingSTubeSmall);
                    workTimeDic[PartNumber] += nTime(item.EndingSTubeHev, UPH.EndingSTubeHev);
                    workTimeDic[PartNumber] += nTime(item.EndingSTubeHeatGun, UPH.EndingSTubeHeatGun);
                    workTimeDic[PartNumber] += nTime(item.EndingInjectionConn1, UPH.EndingInjectionConn1);
                    workTimeDic[PartNumber] += nTime(item.EndingInjectionConn2, UPH.EndingInjectionConn2);
                    workTimeDic[PartNumber] += nTime(item.EndingInjectionConn3, UPH.EndingInjectionConn3);
                    workTimeDic[PartNumber] += nTime(item.EndingInjectionBranch, UPH.EndingInjectionBranch);
                    workTimeDic[PartNumber] += nTime(item.EndingTwist3000_Side, UPH.EndingTwist3000_Side);
                    workTimeDic[PartNumber] += nTime(item.EndingTwist6000_Side, UPH.EndingTwist6000_Side);
                    workTimeDic[PartNumber] += nTime(item.EndingTwist9000_Side, UPH.EndingTwist9000_Side);
                    workTimeDic[PartNumber] += nTime(item.EndingTwist3000_Small, UPH.EndingTwist3000_Small);
                    workTimeDic[PartNumber] += nTime(item.EndingTwist6000_Small, UPH.EndingTwist6000_Small);
                    workTimeDic[PartNumber] += nTime(item.EndingTwist9000_Small, UPH.EndingTwist9000_Small);
                    workTimeDic[PartNumber] += nTime(item.EndingTwist3000_Duplex, UPH.EndingTwist3000_Duplex);
                    workTimeDic[PartNumber] += nTime(item.EndingTwist6000_Duplex, UPH.EndingTwist6000_Duplex);
                    workTimeDic[PartNumber] += nTime(item.EndingTwist9000_Duplex, UPH.EndingTwist9000_Duplex);
                    workTimeDic[PartNumber] += nTime(item.EndingTwist3Core, UPH.EndingTwist3Core);

                    workTimeDic[PartNumber] += nTime(item.Check_Epb_SubColor, UPH.Check_Epb_SubColor);
                    workTimeDic[PartNumber] += nTime(item.Check_Epb_Marking, UPH.Check_Epb_Marking);

                    workTimeDic[PartNumber] += nTime(item.Check_WithStandVol, UPH.Check_WithStandVol);
                    workTimeDic[PartNumber] += nTime(item.Check_WithStandVolWater, UPH.Check_WithStandVolWater);
                    workTimeDic[PartNumber] += nTime(item.Check_RingTmlAirCheck, UPH.Check_RingTmlAirCheck);
                    workTimeDic[PartNumber] += nTime(item.Check_Gate, UPH.Check_Gate);
                }

                #endregion
            }

            return workTimeDic;
        }

        /// <summary>
        /// Turns a per-hour rate into seconds per piece and multiplies by the quantity: 2 pieces at
        /// 120 per hour are 2 × 30 = 60 seconds. A rate of 0 yields 0 instead of dividing by zero.
        /// </summary>
        private static double nTime(double unit, double uph)
        {
            if (uph == 0) return 0;
            return unit * (3600 / uph);
        }
        #endregion
        /// <summary>
        /// Holds one parsed number, read with double.Parse under the current culture.
        /// PostFixEvaluator rebuilds its results through ToString and this constructor.
        /// </summary>
        public class NumberElement : IElement
        {
            public double getNumber()
            {
                return this.number;
            }
            private readonly double number;

            public NumberElement(String number)
            {
                this.number = double.Parse(number);
            }

            /// <summary>
            /// ToString truncates to an integer, so 2.9 prints as 2. PostFixEvaluator's '=' and '!'
            /// compare these strings, so 2.5 = 2.9 counts as equal.
            /// </summary>
            public override string ToString()
            {
                return ((int)number).ToString();
            }

        }

        /// <summary>
        /// Member order matters: MULTIPLY is the first member and therefore the default value,
        /// which an OperatorElement keeps when its char matches no case.
        /// </summary>
        public enum OperatorType
        {
            MULTIPLY, DIVIDE, ADD, SUBTRACT, OPAREN, CPAREN, OVER, MORE, LESS, UNDER, AND, OR, NOT, EQUAL
        }

        /// <summary>
        /// Wraps one operator char. Mind the names: '&lt;' is UNDER and '≤' is LESS, '&gt;' is OVER
        /// and '≥' is MORE, and '!' acts as not-equal in comparisons.
        /// </summary>
        public class OperatorElement : IElement
        {
            public OperatorType type;

            private readonly char c;

            public OperatorElement(char op)
            {
                c = op;

                // Each char in Parser's ParsStr has a case here; any other char leaves type at its
                // default.
                switch (op)
                {
                    case '+': this.type = OperatorType.ADD; break;
                    case '*': this.type = OperatorType.MULTIPLY; break;
                    case '/': this.type = OperatorType.DIVIDE; break;
                    case '-': this.type = OperatorType.SUBTRACT; break;
                    case '(': this.type = OperatorType.OPAREN; break;
                    case ')': this.type = OperatorType.CPAREN; break;

                    case '<': this.type = OperatorType.UNDER; break;
                    case '>': this.type = OperatorType.OVER; break;
                    case '≤': this.type = OperatorType.LESS; break;
                    case '≥': this.type = OperatorType.MORE; break;

                    case '&': this.type = OperatorType.AND; break;
                    case '|': this.type = OperatorType.OR; break;
                    case '!': this.type = OperatorType.NOT; break;

                    case '=': this.type = OperatorType.EQUAL; break;
                }
            }

            public override string ToString()
            {
                return c.ToString();
            }
        }

        /// <summary>
        /// Splits a formula into numbers and operator chars, dropping every other character such as
        /// letters or spaces. The returned list is the parser's own field and is cleared at the
        /// start of each Parse, so a second call on the same instance overwrites the first result.
        /// </summary>
        public class Parser
        {
            private readonly List<IElement> e = new List<IElement>();
            readonly String ParsStr = "+-*/()&|!=<>≤≥";

            public List<IElement> Parse(String s)
            {
                // Word operators and '≠' are replaced by single chars before scanning. Doing this
                // first keeps the dots of the word operators from being read as decimal points.
                s = s.Replace(".AND.", "&");
                s = s.Replace(".OR.", "|");
                s = s.Replace(".NOT.", "!");
                s = s.Replace("≠", "!");

                e.Clear();
                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < s.Length; i++)
                {
                    char c = s[i];

                    // Digits and dots build up the current number, so "12.5+3" yields 12.5, '+',
                    // 3. Text such as "1.2.3" stays one token, and double.Parse then throws
                    // FormatException.
                    if (Char.IsDigit(c)) sb.Append(c);
                    if (c.Equals('.')) sb.Append(c);

                    // Looks one character ahead and closes the current number when that character
                    // is neither a digit nor a dot, so the number is added before the operator
                    // that follows it.
                    if (i + 1 < s.Length)
                    {
                        char c2 = s[i + 1];
                        if (!Char.IsDigit(c2) && !c2.Equals('.') && sb.Length > 0)
                        {
                            this.e.Add(new NumberElement(sb.ToString()));
                            sb.Remove(0, sb.Length);
                        }
                    }

                    if (ParsStr.Contains(c)) this.e.Add(new OperatorElement(c));
                }
                // The loop only closes a number by looking ahead, so a number that ends the string
                // is added here.
                if (sb.Length > 0) this.e.Add(new NumberElement(sb.ToString()));
                return this.e;
            }
        }

        /// <summary>
        /// Reorders the parsed list into postfix using an operator stack. Lower precedence numbers
        /// bind tighter: * and / at 3, + and - at 4, &amp;, | and ! at 5, while comparisons, '='
        /// and parentheses share int.MaxValue and bind loosest. The result is the instance's own
        /// list, which the next conversion reuses.
        /// </summary>
        public class InfixToPostfix
        {
            private readonly List<IElement> converted = new List<IElement>();

            private static int Precedence(OperatorElement c)
            {
                switch (c.type)
                {
                    case OperatorType.MULTIPLY:
                    case OperatorType.DIVIDE:
                        return 3;

                    case OperatorType.ADD:
                    case OperatorType.SUBTRACT:
                        return 4;

                    case OperatorType.AND:
                    case OperatorType.OR:
                    case OperatorType.NOT:
                        return 5;

                    default:
                        return int.MaxValue;
                }
            }

            /// <summary>
            /// Pops operators to the output while the incoming one ranks looser than or equal to
            /// the top. Stack.First returns the top, since a stack enumerates from its last push.
            /// Reaching an opening parenthesis pops it without output and ends the loop, which is
            /// how ')' closes a group.
            /// </summary>
            public void ProcessOperators(Stack<IElement> st, IElement element, IElement top)
            {
                while (st.Count > 0 && Precedence((OperatorElement)element) >= Precedence((OperatorElement)top))
                {
                    var op = st.Pop();
                    if (((OperatorElement)op).type == OperatorType.OPAREN) return;
                    converted.Add(op);
                    if (st.Count > 0) top = st.First();
                }
            }

            /// <summary>
            /// Opening parentheses are always pushed, and ')' is never pushed but only drains the
            /// stack. iCount tracks the nesting so that unbalanced input can be detected at the
            /// end.
            /// </summary>
            public List<IElement> ConvertFromInfixToPostFix(List<IElement> e)
            {
                this.converted.Clear();
                var infix = new List<IElement>(e);
                var stack = new Stack<IElement>();
                int iCount = 0;

                foreach (var element in infix)
                {
                    if (element.GetType() == typeof(OperatorElement))
                    {
                        if (stack.Count == 0 ||
                            ((OperatorElement)element).type == OperatorType.OPAREN)
                        {
                            // A ')' that arrives while the stack is empty only lowers iCount.
                            if (((OperatorElement)element).type == OperatorType.CPAREN)
                            {
                                iCount--;
                            }
                            else
                            {
                                stack.Push(element);
                                if (((OperatorElement)element).type == OperatorType.OPAREN) iCount++;
                            }
                        }
                        else
                        {
                            IElement top = stack.First();
                            if (((OperatorElement)element).type == OperatorType.CPAREN)
                            {
                                ProcessOperators(stack, element, top);
                                iCount--;
                            }
                            else
                            {
                                // An operator that binds tighter than the top is pushed on top of
                                // it; otherwise looser or equal ones are popped first, which makes
                                // equal ranks left-associative. "8-3-2" becomes 8 3 - 2 -, which
                                // is 3.
                                if (Precedence((OperatorElement)element) < Precedence((OperatorElement)top)) stack.Push(element);
                                else
                                {
                                    ProcessOperators(stack, element, top);
                                    stack.Push(element);
                                }
                            }
                        }
                    }
                    else
                        converted.Add(element);
                }

                // Unbalanced parentheses, as in "(2+3", produce an empty list, which Calculate
                // turns into 0 and Evaluate into false.
                if (iCount != 0) //exception case
                {
                    converted.Clear();
                    return converted;
                }

                // Operators still on the stack are appended from top to bottom, so the last pushed
                // is emitted first.
                while (stack.Count > 0)
                {
                    var operatorElement = stack.Pop();
                    converted.Add(operatorElement);
                }
                return converted;
            }

            /// <summary>
            /// Shows the last converted list separated by spaces, with numbers printed as truncated
            /// integers.
            /// </summary>
            public override string ToString()
            {
                var sb = new StringBuilder();
                foreach (var element in converted)
                    sb.Append(element.ToString() + " ");

                return sb.ToString();
            }
        }

        /// <summary>
        /// Evaluates a postfix list on a stack that is a field and is never cleared, so values left
        /// over from one call would be seen by the next call on the same instance. The helpers
        /// above use a new instance for each expression.
        /// </summary>
        public class PostFixEvaluator
        {
            private readonly Stack<IElement> stack = new Stack<IElement>();

            /// <summary>
            /// Handles the four arithmetic operators. n starts at double.MaxValue and keeps that
            /// value for any other operator. The result becomes a new NumberElement through
            /// ToString and double.Parse.
            /// </summary>
            private NumberElement Calculate(NumberElement left, NumberElement right, OperatorElement op)
            {
                double n = Double.MaxValue;

                switch (op.type)
                {
                    case OperatorType.ADD: n = left.getNumber() + right.getNumber(); break;
                    case OperatorType.MULTIPLY: n = left.getNumber() * right.getNumber(); break;
                    case OperatorType.SUBTRACT: n = left.getNumber() - right.getNumber(); break;
                    case OperatorType.DIVIDE: n = left.getNumber() / right.getNumber(); break;
                }

                return new NumberElement(n.ToString());
            }


            /// <summary>
            /// Pushes numbers, and at each operator pops the right operand, then the left, and
            /// pushes the result. An operator met with an empty stack is skipped. Only the top
            /// value is returned, and an empty stack returns 0.
            /// </summary>
            public double Calculate(List<IElement> e)
            {
                var postfix = new List<IElement>(e);

                foreach (var element in postfix)
                {
                    if (element.GetType() == typeof(NumberElement)) stack.Push(element);
                    if (element.GetType() == typeof(OperatorElement))
                    {
                        if (stack.Count == 0) continue;
                        var right = (NumberElement)stack.Pop();
                        NumberElement left = null;
                        var op = element as OperatorElement;

                        if (stack.Count > 0)
                        {
                            left = (NumberElement)stack.Pop();
                        }

                        NumberElement result = Calculate(left, right, op);
                        stack.Push(result);
                    }
                }

                if (stack.Count == 0) return 0;
                double d = ((NumberElement)(stack.Pop())).getNumber();

                return d;
            }

            /// <summary>
            /// Comparisons give 1 or 0. AND and OR count an operand as true only when it is exactly
            /// 1, so 2&amp;1 gives 0. '=' and '!' compare the truncated integer text.
            /// </summary>
            private NumberElement Evaluate(NumberElement left, NumberElement right, OperatorElement op)
            {
                bool r = true;

                switch (op.type)
                {
                    case OperatorType.AND: r = left.getNumber() == 1 && right.getNumber() == 1; break;
                    case OperatorType.OR: r = left.getNumber() == 1 || right.getNumber() == 1; break;
                    case OperatorType.NOT: r = left.ToString() != right.ToString(); break;
                    case OperatorType.EQUAL: r = left.ToString() == right.ToString(); break;
                    case OperatorType.UNDER: r = left.getNumber() < right.getNumber(); break;
                    case OperatorType.OVER: r = left.getNumber() > right.getNumber(); break;
                    case OperatorType.LESS: r = left.getNumber() <= right.getNumber(); break;
                    case OperatorType.MORE: r = left.getNumber() >= right.getNumber(); break;
                }

                if (r == true)
                    return new NumberElement("1");
                else
                    return new NumberElement("0");
            }

            /// <summary>
            /// Works like Calculate, but comparison and logic operators go through the comparison
            /// helper while arithmetic ones go through Calculate, so mixed input such as "2+3&gt;4"
            /// becomes 2 3 + 4 &gt; and gives true. A plain 5 also gives true.
            /// </summary>
            public bool Evaluate(List<IElement> e)
            {
                var postfix = new List<IElement>(e);

                foreach (var element in postfix)
                {
                    if (element.GetType() == typeof(NumberElement)) stack.Push(element);
                    if (element.GetType() == typeof(OperatorElement))
                    {
                        if (stack.Count == 0) continue;
                        var right = (NumberElement)stack.Pop();
                        NumberElement left = null;
                        var op = element as OperatorElement;

                        if (stack.Count > 0)
                        {
                            if (OperatorType.SUBTRACT.Equals(op.type) && right.Equals("9999"))
                            {
                                left = new NumberElement("0");
                            }
                            else if (OperatorType.SUBTRACT.Equals(op.type) && !(right.Equals("9999")))
                            {
                                if (right.getNumber() == 1)
                                    left = new NumberElement("0");
                                else
                                    left = new NumberElement("1");
                            }
                            else
                                left = (NumberElement)stack.Pop();
                        }
                        else
                        {
                            // With only one operand, + and * make the whole condition false at
                            // once.
                            if (OperatorType.ADD.Equals(op.type))
                            {
                                return false;
                            }
                            else if (OperatorType.MULTIPLY.Equals(op.type))
                            {
                                return false;
                            }
                        }

                        if (
                            OperatorType.MORE.Equals(op.type) ||
                            OperatorType.OVER.Equals(op.type) ||
                            OperatorType.LESS.Equals(op.type) ||
                            OperatorType.UNDER.Equals(op.type) ||
                            OperatorType.EQUAL.Equals(op.type) ||
                            OperatorType.NOT.Equals(op.type) ||
                            OperatorType.AND.Equals(op.type) ||
                            OperatorType.OR.Equals(op.type)
                            )
                        {
                            NumberElement result = Evaluate(left, right, op);
                            stack.Push(result);
                        }
                        else
                        {
                            NumberElement result = Calculate(left, right, op);
                            stack.Push(result);
                        }
                    }
                }

                if (stack.Count == 0) return false;
                // The last value on the stack counts as true when it is at least 0.9999, so a
                // comparison result of 1 passes and 0 fails.
                var d = (((NumberElement)(stack.Pop())).getNumber() >= 0.9999);

                return d;
            }
        }
    }

}
