/*
 * Converts wire sub-records between five forms: the model's SubRecord, a flat WireSubRecordDX, a
 * smaller WireSubRecordXLS, a positional string array and a positional object array.
 * ConvertSubRecordDX(string[]) reads values by fixed position, and GetSubFields lists the column
 * names in that same order. ConvertArry and the two SubRecord converters build their output from
 * the model, while ConvertSubRecordDXtoXLS builds it from a DX record. Columns with no source are
 * filled with empty strings or zero. The class holds no state, so its methods can be called in any
 * order.
 */
using System;
using System.Reflection;

namespace WiringSystem.Presentor.Bom
{
    public class WireSubRecordConverter
    {
        /// <summary>
        /// Builds a DX record purely by position. items must hold at least 92 entries, indices 0 to
        /// 91 ending with OEM, or an IndexOutOfRangeException stops the method partway through.
        /// Text columns are copied as they are, and numeric columns go through Convert, so those
        /// cells must hold numbers.
        /// </summary>
        public WireSubRecordDX ConvertSubRecordDX(string[] items)
        {
            WireSubRecordDX result = new WireSubRecordDX();
            result.subno = items[0];
            result.cir_no = items[1];
            result.w_name = items[2];
            result.sq = Convert.ToDouble(items[3]);
            result.color = items[4];
            // Convert.ToInt32 on a string accepts only whole numbers. "1250" becomes 1250,
            // "1250.5" or an empty string throws FormatException, and null becomes 0.
            result.dim = Convert.ToInt32(items[5]);
            result.fstrip = Convert.ToDouble(items[6]);
            result.tstrip = Convert.ToDouble(items[7]);
            result.fpc = items[8];
            result.fsd = items[9];
            result.ftml = items[10];
            result.jsb = items[11];
            result.tsd = items[12];
            result.ttml = items[13];
            result.tpc = items[14];
            result.ftml2 = items[15];
            result.ftml3 = items[16];
            result.ttml2 = items[17];
            result.ttml3 = items[18];
            result.fpc1 = items[19];
            result.fpc2 = items[20];
            result.fpc3 = items[21];
            result.fpc4 = items[22];
            result.fpc5 = items[23];
            result.tpc1 = items[24];
            result.tpc2 = items[25];
            result.tpc3 = items[26];
            result.tpc4 = items[27];
            result.tpc5 = items[28];
            result.a_dim = Convert.ToInt32(items[29]);
            result.dim_p = Convert.ToInt32(items[30]);
            result.fw_in = Convert.ToInt32(items[31]);
            result.tw_in = Convert.ToInt32(items[32]);
            result.f_adj = Convert.ToInt32(items[33]);
            result.t_adj = Convert.ToInt32(items[34]);
            result.f_cno = items[35];
            result.f_hno = items[36];
            result.l_c_id = items[37];
            result.l_c_loc = items[38];
            result.t_cno = items[39];
            result.t_hno = items[40];
            result.r_c_id = items[41];
            result.r_c_loc = items[42];
            result.ad = items[43];
            result.acir_no = items[44];
            result.bd = items[45];
            result.bcir_no = items[46];
            // Position 47 is read twice, into asc_g and into j_sym1. The seven j_sym values then
            // run from 47 to 53, which is where GetSubFields places "j_sym1" to "j_sym7".
            result.asc_g = items[47];
            result.j_sym1 = items[47];
            result.j_sym2 = items[48];
            result.j_sym3 = items[49];
            result.j_sym4 = items[50];
            result.j_sym5 = items[51];
            result.j_sym6 = items[52];
            result.j_sym7 = items[53];
            result.mdim1 = Convert.ToInt32(items[54]);
            result.mdim2 = Convert.ToInt32(items[55]);
            result.mdim3 = Convert.ToInt32(items[56]);
            result.mdim4 = Convert.ToInt32(items[57]);
            result.w_code = items[58];
            result.tw = items[59];
            result.cir_no1 = items[60];
            result.cir_no2 = items[61];
            result.cir_no3 = items[62];
            result.cir_no4 = items[63];
            result.cir_no5 = items[64];
            result.sl = Convert.ToInt32(items[65]);
            result.sr = Convert.ToInt32(items[66]);
            result.m1 = Convert.ToInt32(items[67]);
            result.m2 = Convert.ToInt32(items[68]);
            result.m3 = Convert.ToInt32(items[69]);
            result.m4 = Convert.ToInt32(items[70]);
            result.tl = Convert.ToInt32(items[71]);
            result.tr = Convert.ToInt32(items[72]);
            result.cutstl = Convert.ToInt32(items[73]);
            result.cutstr = Convert.ToInt32(items[74]);
            result.m_str = Convert.ToInt32(items[75]);
            result.opt_code = items[76];
            result.grpno = items[77];
            result.l_c_grp = items[78];
            result.r_c_grp = items[79];
            result.tw_wind_d = Convert.ToInt32(items[80]);
            result.tw_wind_t = Convert.ToInt32(items[81]);
            result.tw_core = Convert.ToInt32(items[82]);
            result.tw_length = Convert.ToInt32(items[83]);
            result.hcbl = items[84];
            result.hangger = items[85];
            result.ecn_no = items[86];
            result.tw_non_l = Convert.ToInt32(items[87]);
            result.tw_non_r = Convert.ToInt32(items[88]);
            result.tw_bfr = Convert.ToInt32(items[89]);
            result.tw_aft = Convert.ToInt32(items[90]);
            result.OEM = items[91];

            return result;
        }
        /// <summary>
        /// Returns a new array of 92 column names on each call, in the order
        /// ConvertSubRecordDX(string[]) reads positions: "sq" is name 3 and items[3], and "OEM" is
        /// name 91 and items[91]. It has no entry for asc_g, which shares position 47 with j_sym1.
        /// </summary>
        public string[] GetSubFields()
        {
            string[] fields = new string[] { "subno", "cir_no", "w_name", "sq", "color", "dim", "fstrip", "tstrip", "fpc", "fsd", "ftml", "jsb", "tsd", "ttml", "tpc", "ftml2",
            "ftml3", "ttml2", "ttml3","fpc1", "fpc2", "fpc3", "fpc4", "fpc5", "tpc1", "tpc2", "tpc3", "tpc4", "tpc5", "a_dim", "dim_p", "fw_in", "tw_in", "f_adj", "t_adj",
            "f_cno","f_hno", "l_c_id", "l_c_loc", "t_cno", "t_hno", "r_c_id", "r_c_loc", "ad", "acir_no", "bd", "bcir_no","j_sym1", "j_sym2", "j_sym3", "j_sym4", "j_sym5", "j_sym6", "j_sym7","mdim1", "mdim2", "mdim3", "mdim4", "w_code",
          "tw","cir_no1", "cir_no2", "cir_no3", "cir_no4", "cir_no5","sl", "sr","m1", "m2", "m3", "m4","tl", "tr","cutstl", "cutstr","m_str","opt_code","grpno","l_c_grp","r_c_grp","tw_wind_d","tw_wind_t","tw_core","tw_length","hcbl","hangger","ecn_no","tw_non_l","tw_non_r","tw_bfr","tw_aft","OEM"};

            return fields;
        }
        /// <summary>
        /// Flattens a SubRecord into an object array. The layout follows the GetSubFields order,
        /// but adds one extra slot at 47 before the j_sym values. From there on, each value sits
        /// one index higher than in the string form: j_sym1 is slot 48 here and position 47 there.
        /// </summary>
        public object[] ConvertArry(SubRecord sub)
        {
            Type type = typeof(WireSubRecordDX);
            // The array length is the number of public properties reflection finds on
            // WireSubRecordDX. The highest slot written is 92, so that count must be at least 93.
            // Any slot the code below does not reach stays null.
            int propertycount = type.GetProperties().Length;
            object[] propertyNames = new object[propertycount];
            propertyNames[0] = sub.SubNumber;
            propertyNames[1] = sub.CircuitName;
            propertyNames[2] = sub.Material;
            propertyNames[3] = sub.Square;
            propertyNames[4] = sub.Color;
            propertyNames[5] = sub.ActualLength;
            propertyNames[6] = sub.Left.TerminalStripWidth;
            propertyNames[7] = sub.Right.TerminalStripWidth;
            propertyNames[8] = sub.Left.PreviousPressPartNumber;
            // Slots 9 and 12 fall where fsd and tsd sit in the column order, and they always get
            // an empty string.
            propertyNames[9] = "";
            propertyNames[10] = sub.Left.TerminalPartNumber;
            propertyNames[11] = sub.ShortBindSymbol;
            propertyNames[12] = "";
            propertyNames[13] = sub.Right.TerminalPartNumber;
            propertyNames[14] = sub.Right.PreviousPressPartNumber;
            // Left bind terminals fill slots from 15 and right ones from 17, matching ftml2,
            // ftml3, ttml2 and ttml3. With one left bind terminal, slot 15 is filled and slot 16
            // stays null. Each side must have at most two for every value to land in its own
            // column.
            var countleft = sub.Left.EtcBindTerminals.Count;
            for (int i = 0; i < countleft; i++)
            {
                propertyNames[15 + i] = sub.Left.EtcBindTerminals[i].TerminalPartNumber;
            }
            var countright = sub.Right.EtcBindTerminals.Count;
            for (int i = 0; i < countright; i++)
            {
                propertyNames[17 + i] = sub.Right.EtcBindTerminals[i].TerminalPartNumber;
            }
            // Left extra crimp numbers fill slots 19 to 23 and right ones fill 24 to 28, mirroring
            // fpc1 to fpc5 and tpc1 to tpc5. This holds with at most five per side.
            var countleftp = sub.Left.EtcPreviousPressPartNumbers.Count;
            for (int i = 0; i < countleftp; i++)
            {
                propertyNames[19 + i] = sub.Left.EtcPreviousPressPartNumbers[i];
            }
            var countrightp = sub.Right.EtcPreviousPressPartNumbers.Count;
            for (int i = 0; i < countrightp; i++)
            {
                propertyNames[24 + i] = sub.Right.EtcPreviousPressPartNumbers[i];
            }

            // These lengths are stored without the (int) casts the DX converter applies, so any
            // fractional part is kept in this array.
            propertyNames[29] = sub.OnDrawingLength;
            propertyNames[30] = sub.ActualLengthAdjustment;
            propertyNames[31] = sub.Left.CavityCorrectionLength;
            propertyNames[32] = sub.Right.CavityCorrectionLength;
            propertyNames[33] = sub.Left.WireCorrectionLength;
            propertyNames[34] = sub.Right.WireCorrectionLength;

            // The "#" custom format prints no digits for a numeric zero, so connector number 0
            // becomes an empty string while 12 becomes "12".
            propertyNames[35] = sub.Left.ConnectorNumber.ToString("#");
            propertyNames[36] = sub.Left.ConnectorHoleNumber;
            propertyNames[37] = sub.Left.ConnectorPartNumber;
            propertyNames[38] = sub.Left.ConnectorLocation;

            propertyNames[39] = sub.Right.ConnectorNumber.ToString("#");
            propertyNames[40] = sub.Right.ConnectorHoleNumber;
            propertyNames[41] = sub.Right.ConnectorPartNumber;
            propertyNames[42] = sub.Right.ConnectorLocation;

            // Slots 43 to 47 are always blank. Slots 43 to 46 line up with ad, acir_no, bd and
            // bcir_no, and 47 is the extra slot that shifts every later column by one.
            propertyNames[43] = "";
            propertyNames[44] = "";
            propertyNames[45] = "";
            propertyNames[46] = "";
            propertyNames[47] = "";

            // Exactly seven long-bind symbols are read into slots 48 to 54, so LongBindSymbols
            // must hold at least seven entries.
            for (int i = 0; i < 7; i++)
            {
                propertyNames[48 + i] = sub.LongBindSymbols[i];
            }
            // Each mid strip writes two slots: its length from slot 55 and its joint number from
            // slot 68. With two mid strips, lengths land in 55 and 56 and joint numbers in 68 and
            // 69, which leaves 57, 58, 70 and 71 null.
            var countmid = sub.MidStrips.Count;
            for (int i = 0; i < countmid; i++)
            {
                propertyNames[55 + i] = sub.MidStrips[i].Length;
                propertyNames[68 + i] = sub.MidStrips[i].JointNumber;
            }
            // Wire code and pair number go to slots 59 and 60, one index later than w_code and tw
            // appear in GetSubFields.
            propertyNames[59] = sub.WireCode;
            propertyNames[60] = sub.PairNumber;
            // Related circuit names start at slot 61 and run through 65 when there are five.
            var countr = sub.RelateCicuitNames.Count;
            for (int i = 0; i < countr; i++)
            {
                propertyNames[61 + i] = sub.RelateCicuitNames[i];
            }
            // Left and right joint numbers go to slots 66 and 67, between the related-circuit
            // range and the mid-strip joint range that starts at 68.
            propertyNames[66] = sub.Left.JointNumber;
            propertyNames[67] = sub.Right.JointNumber;
            propertyNames[72] = sub.Left.MultibindNumber;
            propertyNames[73] = sub.Right.MultibindNumber;
            propertyNames[74] = sub.Left.RemainsShieldLength;
            propertyNames[75] = sub.Right.RemainsShieldLength;
            propertyNames[76] = sub.JointStripLength;

            propertyNames[77] = sub.OptionCode;
            propertyNames[78] = sub.GroupNo;
            propertyNames[79] = sub.Left.ConnectorGroupNo;
            propertyNames[80] = sub.Right.ConnectorGroupNo;

            propertyNames[81] = sub.DRI;
            propertyNames[82] = sub.TEN;
            propertyNames[83] = sub.numOfCores;
            propertyNames[84] = sub.TwistLength;

            // Slots 85 to 87 correspond to hcbl, hangger and ecn_no and stay blank here, even
            // though the DX converter fills hcbl from HVPairNumber.
            propertyNames[85] = "";
            propertyNames[86] = "";
            propertyNames[87] = "";

            propertyNames[88] = sub.TwistHoldLeft;
            propertyNames[89] = sub.TwistHoldRight;
            propertyNames[90] = sub.TwistLengthBefore;
            propertyNames[91] = sub.TwistLengthAfter;

            // The last slot, where OEM falls in the shifted layout, is always blank.
            propertyNames[92] = "";
            return propertyNames;
        }
        /// <summary>
        /// Builds a DX record from the model. Multi-valued data is read through fixed-size array
        /// properties, not through the lists ConvertArry walks.
        /// </summary>
        public WireSubRecordDX ConvertSubRecordDX(SubRecord sub)
        {
            // Every array below is indexed at fixed positions with no length check. Each must be
            // at least as long as the reads need: two bind terminals and five crimp numbers per
            // side, seven long-bind symbols, four mid-strip lengths, five related circuit names
            // and four mid-strip joint numbers.
            var leftEtcBindTerms = sub.Left.EtcBindTerminalPartNumberArray;
            var rightEtcBindTerms = sub.Right.EtcBindTerminalPartNumberArray;
            //左終端のEtc圧着部品番号配列(終端とBUS圧着)
            var leftEtcCrimpNumbers = sub.Left.EtcPreviousPressPartNumberArray;
            //右終端のEtc圧着部品番号配列(終端とBUS圧着)
            var rightEtcCrimpNumbers = sub.Right.EtcPreviousPressPartNumberArray;
            //ロング結束テーブル参考にした７つのセパレートステップ
            var longBundles = sub.LongBindSymbols;
            //中間剥き配列（最大４つ、EditDiagramの作図上の表示に使う）
            var midStrips = sub.MidStripLengthArray;
            //中間剥き関連回路名配列（最大５つ）
            var relates = sub.RelateCircuitNameArray;
            //中間剥き端末加締め点(最大５つ)
            var midJoints = sub.MidStripJointNumberArray;

            // rf is the one-letter core code stored in rf1: "S" for CoreType.Shield, "Z" for
            // CoreType.Twist, and an empty string for any other core type.
            string rf = "";
            switch (sub.CoreType)
            {
                case CoreType.Shield:
                    rf = "S";//シールド
                    break;
                case CoreType.Twist:
                    rf = "Z";//ジュイスト
                    break;
                default:
                    rf = "";
                    break;
            }
            // Length values are cast to int, which truncates toward zero, so an actual length of
            // 1250.7 gives a dim of 1250. A zero middlestripLength on either end gives an empty
            // fjdim or tjdim rather than "0". A null GroupNo becomes an empty grpno. Columns with
            // no source in SubRecord, such as crpfstrip, ftcnt, fjcd, asc_g, lnk_ind2, hangger and
            // ecn_no, are set to 0 or an empty string, so this method leaves none of them null.
            WireSubRecordDX value = new WireSubRecordDX
            {

                subno = sub.SubNumber,
                cir_no = sub.CircuitName,
                w_name = sub.Material,
                sq = sub.Square,
                color = sub.Color,
                dim = (int)sub.ActualLength,
                fstrip = sub.Left.TerminalStripWidth,
                tstrip = sub.Right.TerminalStripWidth,

                crpfstrip = 0,
                crptstrip = 0,

                fsd = "",
                ftml = sub.Left.TerminalPartNumber,
                fpc = sub.Left.PreviousPressPartNumber,
                crpftml = sub.Left.CrimpTerminalPartNumber,
                fjdim = sub.Left.middlestripLength == 0 ? "" : sub.Left.middlestripLength.ToString(),
                fjcd = "",
                ftcnt = 0,
                tsd = "",
                ttml = sub.Right.TerminalPartNumber,
                tpc = sub.Right.PreviousPressPartNumber,
                crpttml = sub.Right.CrimpTerminalPartNumber,
                tjdim = sub.Right.middlestripLength == 0 ? "" : sub.Right.middlestripLength.ToString(),
                tjcd = "",
                ttcnt = 0,
                jsb = sub.ShortBindSymbol,
                ftml2 = leftEtcBindTerms[0],
                ftml3 = leftEtcBindTerms[1],
                ttml2 = rightEtcBindTerms[0],
                ttml3 = rightEtcBindTerms[1],
                fpc1 = leftEtcCrimpNumbers[0],
                fpc2 = leftEtcCrimpNumbers[1],
                fpc3 = leftEtcCrimpNumbers[2],
                fpc4 = leftEtcCrimpNumbers[3],
                fpc5 = leftEtcCrimpNumbers[4],
                tpc1 = rightEtcCrimpNumbers[0],
                tpc2 = rightEtcCrimpNumbers[1],
                tpc3 = rightEtcCrimpNumbers[2],
                tpc4 = rightEtcCrimpNumbers[3],
                tpc5 = rightEtcCrimpNumbers[4],
                a_dim = (int)sub.OnDrawingLength,
                dim_p = (int)sub.ActualLengthAdjustment,
                fw_in = (int)sub.Left.CavityCorrectionLength,
                tw_in = (int)sub.Right.CavityCorrectionLength,
                f_adj = (int)sub.Left.WireCorrectionLength,
                t_adj = (int)sub.Right.WireCorrectionLength,
                f_cno = sub.Left.ConnectorNumber.ToString("#"),
                f_hno = sub.Left.ConnectorHoleNumber,
                l_c_id = sub.Left.ConnectorPartNumber,
                l_c_loc = sub.Left.ConnectorLocation,
                t_cno = sub.Right.ConnectorNumber.ToString("#"),
                t_hno = sub.Right.ConnectorHoleNumber,
                r_c_id = sub.Right.ConnectorPartNumber,
                r_c_loc = sub.Right.ConnectorLocation,
                ad = "",
                acir_no = "",
                bd = "",
                bcir_no = "",
                asc_g = "",
                j_sym1 = longBundles[0],
                j_sym2 = longBundles[1],
                j_sym3 = longBundles[2],
                j_sym4 = longBundles[3],
                j_sym5 = longBundles[4],
                j_sym6 = longBundles[5],
                j_sym7 = longBundles[6],
                mdim1 = midStrips[0],
                mdim2 = midStrips[1],
                mdim3 = midStrips[2],
                mdim4 = midStrips[3],
                w_code = sub.WireCode,
                tw = sub.PairNumber,
                cir_no1 = relates[0],
                cir_no2 = relates[1],
                cir_no3 = relates[2],
                cir_no4 = relates[3],
                cir_no5 = relates[4],
                sl = sub.Left.JointNumber,
                sr = sub.Right.JointNumber,
                m1 = midJoints[0],
                m2 = midJoints[1],
                m3 = midJoints[2],
                m4 = midJoints[3],
                tl = sub.Left.MultibindNumber,
                tr = sub.Right.MultibindNumber,
                cutstl = (int)sub.Left.RemainsShieldLength,
                cutstr = (int)sub.Right.RemainsShieldLength,
                m_str = (int)sub.JointStripLength,
                opt_code = sub.OptionCode,
                grpno = (sub.GroupNo == null) ? "" : sub.GroupNo,
                l_c_grp = sub.Left.ConnectorGroupNo,
                r_c_grp = sub.Right.ConnectorGroupNo,
                lnk_ind2 = "",
                tw_wind_d = sub.DRI,
                tw_wind_t = sub.TEN,
                tw_core = sub.numOfCores,
                tw_length = sub.TwistLength,
                rf1 = rf,
                hcbl = sub.HVPairNumber,
                hangger = "",
                ecn_no = "",

                tw_non_l = (int)sub.TwistHoldLeft,
                tw_non_r = (int)sub.TwistHoldRight,
                tw_bfr = (int)sub.TwistLengthBefore,
                tw_aft = (int)sub.TwistLengthAfter
            };

            return value;
        }
        /// <summary>
        /// Builds the smaller XLS record straight from the model. It fills the same columns as the
        /// DX converter up to opt_code, but sets nothing for the crimp-terminal, fjdim/tjdim,
        /// group-number, twist, rf1 or hcbl columns.
        /// </summary>
        public WireSubRecordXLS ConvertSubRecordXLS(SubRecord sub)
        {
            // These are the same fixed-position reads as in the DX converter, so the same minimum
            // array lengths apply.
            var leftEtcBindTerms = sub.Left.EtcBindTerminalPartNumberArray;
            var rightEtcBindTerms = sub.Right.EtcBindTerminalPartNumberArray;
            //左終端のEtc圧着部品番号配列(終端とBUS圧着)
            var leftEtcCrimpNumbers = sub.Left.EtcPreviousPressPartNumberArray;
            //右終端のEtc圧着部品番号配列(終端とBUS圧着)
            var rightEtcCrimpNumbers = sub.Right.EtcPreviousPressPartNumberArray;
            //ロング結束テーブル参考にした７つのセパレートステップ
            var longBundles = sub.LongBindSymbols;
            //中間剥き配列（最大４つ、EditDiagramの作図上の表示に使う）
            var midStrips = sub.MidStripLengthArray;
            //中間剥き関連回路名配列（最大５つ）
            var relates = sub.RelateCircuitNameArray;
            //中間剥き端末加締め点(最大５つ)
            var midJoints = sub.MidStripJointNumberArray;
            // Connector numbers use plain ToString here, so connector 0 gives "0", not the empty
            // string the "#" format produces in the DX converter.
            return new WireSubRecordXLS
            {

                subno = sub.SubNumber,
                cir_no = sub.CircuitName,
                w_name = sub.Material,
                sq = sub.Square,
                color = sub.Color,
                dim = (int)sub.ActualLength,
                fstrip = sub.Left.TerminalStripWidth,
                tstrip = sub.Right.TerminalStripWidth,
                fsd = "",
                ftml = sub.Left.TerminalPartNumber,
                fpc = sub.Left.PreviousPressPartNumber,
                tsd = "",
                ttml = sub.Right.TerminalPartNumber,
                tpc = sub.Right.PreviousPressPartNumber,
                jsb = sub.ShortBindSymbol,
                ftml2 = leftEtcBindTerms[0],
                ftml3 = leftEtcBindTerms[1],
                ttml2 = rightEtcBindTerms[0],
                ttml3 = rightEtcBindTerms[1],
                fpc1 = leftEtcCrimpNumbers[0],
                fpc2 = leftEtcCrimpNumbers[1],
                fpc3 = leftEtcCrimpNumbers[2],
                fpc4 = leftEtcCrimpNumbers[3],
                fpc5 = leftEtcCrimpNumbers[4],
                tpc1 = rightEtcCrimpNumbers[0],
                tpc2 = rightEtcCrimpNumbers[1],
                tpc3 = rightEtcCrimpNumbers[2],
                tpc4 = rightEtcCrimpNumbers[3],
                tpc5 = rightEtcCrimpNumbers[4],
                a_dim = (int)sub.OnDrawingLength,
                dim_p = (int)sub.ActualLengthAdjustment,
                fw_in = (int)sub.Left.CavityCorrectionLength,
                tw_in = (int)sub.Right.CavityCorrectionLength,
                f_adj = (int)sub.Left.WireCorrectionLength,
                t_adj = (int)sub.Right.WireCorrectionLength,
                f_cno = sub.Left.ConnectorNumber.ToString(),
                f_hno = sub.Left.ConnectorHoleNumber,
                l_c_id = sub.Left.ConnectorPartNumber,
                l_c_loc = sub.Left.ConnectorLocation,
                t_cno = sub.Right.ConnectorNumber.ToString(),
                t_hno = sub.Right.ConnectorHoleNumber,
                r_c_id = sub.Right.ConnectorPartNumber,
                r_c_loc = sub.Right.ConnectorLocation,
                ad = "",
                acir_no = "",
                bd = "",
                bcir_no = "",
                j_sym1 = longBundles[0],
                j_sym2 = longBundles[1],
                j_sym3 = longBundles[2],
                j_sym4 = longBundles[3],
                j_sym5 = longBundles[4],
                j_sym6 = longBundles[5],
                j_sym7 = longBundles[6],
                mdim1 = midStrips[0],
                mdim2 = midStrips[1],
                mdim3 = midStrips[2],
                mdim4 = midStrips[3],
                w_code = sub.WireCode,
                tw = sub.PairNumber,
                cir_no1 = relates[0],
                cir_no2 = relates[1],
                cir_no3 = relates[2],
                cir_no4 = relates[3],
                cir_no5 = relates[4],
                sl = sub.Left.JointNumber,
                sr = sub.Right.JointNumber,
                m1 = midJoints[0],
                m2 = midJoints[1],
                m3 = midJoints[2],
                m4 = midJoints[3],
                tl = sub.Left.MultibindNumber,
                tr = sub.Right.MultibindNumber,
                cutstl = (int)sub.Left.RemainsShieldLength,
                cutstr = (int)sub.Right.RemainsShieldLength,
                m_str = (int)sub.JointStripLength,
                opt_code = sub.OptionCode
            };
        }

        /// <summary>
        /// Copies a DX record into an XLS record, column by column, for subno through opt_code, the
        /// columns ConvertSubRecordXLS also fills. DX-only columns such as grpno, the twist values,
        /// rf1, hcbl and OEM are dropped.
        /// </summary>
        public WireSubRecordXLS ConvertSubRecordDXtoXLS(WireSubRecordDX wsdx)
        {
            // ad, acir_no, bd and bcir_no are reset to empty strings rather than copied, so values
            // a DX record took from string positions 43 to 46 do not reach the XLS record. f_cno
            // and t_cno are copied as text: a DX record built from SubRecord keeps its empty
            // string for connector 0, whereas ConvertSubRecordXLS writes "0".
            WireSubRecordXLS xls = new WireSubRecordXLS
            {
                subno = wsdx.subno,
                cir_no = wsdx.cir_no,
                w_name = wsdx.w_name,
                sq = wsdx.sq,
                color = wsdx.color,
                dim = wsdx.dim,
                fstrip = wsdx.fstrip,
                tstrip = wsdx.tstrip,
                fsd = wsdx.fsd,
                ftml = wsdx.ftml,
                fpc = wsdx.fpc,
                tsd = wsdx.tsd,
                ttml = wsdx.ttml,
                tpc = wsdx.tpc,
                jsb = wsdx.jsb,
                ftml2 = wsdx.ftml2,
                ftml3 = wsdx.ftml3,
                ttml2 = wsdx.ttml2,
                ttml3 = wsdx.ttml3,
                fpc1 = wsdx.fpc1,
                fpc2 = wsdx.fpc2,
                fpc3 = wsdx.fpc3,
                fpc4 = wsdx.fpc4,
                fpc5 = wsdx.fpc5,
                tpc1 = wsdx.tpc1,
                tpc2 = wsdx.tpc2,
                tpc3 = wsdx.tpc3,
                tpc4 = wsdx.tpc4,
                tpc5 = wsdx.tpc5,
                a_dim = wsdx.a_dim,
                dim_p = wsdx.dim_p,
                fw_in = wsdx.fw_in,
                tw_in = wsdx.tw_in,
                f_adj = wsdx.f_adj,
                t_adj = wsdx.t_adj,
                f_cno = wsdx.f_cno,
                f_hno = wsdx.f_hno,
                l_c_id = wsdx.l_c_id,
                l_c_loc = wsdx.l_c_loc,
                t_cno = wsdx.t_cno,
                t_hno = wsdx.t_hno,
                r_c_id = wsdx.r_c_id,
                r_c_loc = wsdx.r_c_loc,
                ad = "",
                acir_no = "",
                bd = "",
                bcir_no = "",
                j_sym1 = wsdx.j_sym1,
                j_sym2 = wsdx.j_sym2,
                j_sym3 = wsdx.j_sym3,
                j_sym4 = wsdx.j_sym4,
                j_sym5 = wsdx.j_sym5,
                j_sym6 = wsdx.j_sym6,
                j_sym7 = wsdx.j_sym7,
                mdim1 = wsdx.mdim1,
                mdim2 = wsdx.mdim2,
                mdim3 = wsdx.mdim3,
                mdim4 = wsdx.mdim4,
                w_code = wsdx.w_code,
                tw = wsdx.tw,
                cir_no1 = wsdx.cir_no1,
                cir_no2 = wsdx.cir_no2,
                cir_no3 = wsdx.cir_no3,
                cir_no4 = wsdx.cir_no4,
                cir_no5 = wsdx.cir_no5,
                sl = wsdx.sl,
                sr = wsdx.sr,
                m1 = wsdx.m1,
                m2 = wsdx.m2,
                m3 = wsdx.m3,
                m4 = wsdx.m4,
                tl = wsdx.tl,
                tr = wsdx.tr,
                cutstl = wsdx.cutstl,
                cutstr = wsdx.cutstr,
                m_str = wsdx.m_str,
                opt_code = wsdx.opt_code
            };
            return xls;
        }


    }
}
