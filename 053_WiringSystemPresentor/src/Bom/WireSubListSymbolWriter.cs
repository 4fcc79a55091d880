/*
 * Lays out the connection points of a multi-unity wire sub-list in numbered columns, renders each
 * unity's row as box-drawing glyph strings, and passes per-unity bind and strip positions to a
 * joint-symbol writer. Write skips single-unity lists. Otherwise it runs setContactNo first, which
 * gives a column to every joint, multibind and mid-strip number seen across the rows and fills
 * each SubRecord's LongBindSymbols in place. Write then walks the unities twice through the shared
 * SubWriteInfo cursor: the first pass collects positions covering every unity, and the second
 * hands each unity, with those complete maps, to SubJsbWriter. ConMap holds one connection key's
 * row range, column and side during layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WiringSystem.Presentor.Bom
{
    public class WireSubListSymbolWriter
    {
        private WireSubListMidOutput m_slm;
        private SubWriteLinkPosition m_swlp;
        /// <summary>
        /// Shared cursor over the unities: Init loads the list, and each SetCurrent call selects
        /// one unity, so CurrSub and the bind positions read after it belong to that unity.
        /// </summary>
        private SubWriteInfo m_swi;
        private SubJsbWriter m_jsbWriter;
        /// <summary>
        /// Glyph table built once per writer; setContactNo looks entries up by composed codes, so
        /// every composed code must exist here or the lookup throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, string> jChars;

        public WireSubListSymbolWriter(WireSubListMidOutput slm)
        {
            m_slm = slm;
            m_swlp = new SubWriteLinkPosition(slm);
            m_swi = new SubWriteInfo();
            m_jsbWriter = new SubJsbWriter();
            jChars = GetJntChars();
        }

        /// <summary>
        /// Only the first numOfUnities records are processed, and subs must hold at least that many
        /// because rows are read by index.
        /// </summary>
        public void Write(List<SubRecord> subs, int numOfUnities)
        {
            if (numOfUnities == 1)
                return;

            // Fills LongBindSymbols on every processed record in place before any position is
            // collected.
            setContactNo(subs, numOfUnities);

            //vs_symbol Table의 symbolsN 필드에 write할 정보 생성
            var map = m_swlp.LinkPositionMap(subs, numOfUnities);
            // Keyed by unity index, filled in the first pass and read back by the same index in
            // the second.
            var jbps = new Dictionary<int, BindPosition>();
            var mbps = new Dictionary<int, BindPosition>();
            var stripMap = new Dictionary<int, int>();

            m_swi.Init(subs, numOfUnities);
            for (int n = 0; n < numOfUnities; ++n)
            {
                m_swi.SetCurrent(n);
                jbps.Add(n, m_swi.JointBindPosition);
                mbps.Add(n, m_swi.MultiBindPosition);

                //Joint Number, Strip Position
                for (int i = 0; i < m_swi.CurrSub.MidStrips.Count(); ++i)
                {
                    // A lone mid strip goes in position 0; with several, they are numbered from 1
                    // in list order. A joint number that shows up in several unities keeps the
                    // position from its first unity.
                    int position = m_swi.CurrSub.MidStrips.Count == 1 ? 0 : i + 1;
                    if (!stripMap.ContainsKey(m_swi.CurrSub.MidStrips[i].JointNumber))
                        stripMap.Add(m_swi.CurrSub.MidStrips[i].JointNumber, position);
                }
            }
            // The second pass starts only once stripMap holds the mid strips of every unity, so an
            // early unity's write already sees joints that first appear in later unities.
            for (int n = 0; n < numOfUnities; ++n)
            {
                // The bind positions captured for this index in the first pass are passed in
                // explicitly alongside the cursor.
                m_swi.SetCurrentExceptBindInfo(n);
                m_jsbWriter.Write(m_swi, jbps[n], mbps[n], stripMap);
            }
        }

        /// <summary>
        /// Gives each connection key a column, with joint and multibind numbers sharing one key
        /// space. On every row the left endpoint must sit left of the mid strips, the mid strips
        /// left to right in array order, and the right endpoint after them. Keys sharing a column
        /// must not overlap in rows. The method then centres the columns and writes seven glyph
        /// slots per row. Each MidStripJointNumberArray needs at least four entries.
        /// </summary>
        private void setContactNo(List<SubRecord> cSubList, int numOfUnities)
        {
            // Entries are reference objects, so raising Col through any lookup updates the map
            // itself.
            var cMap = new Dictionary<int, ConMap>();
            // Only ever grows, across restarts too, and sets the centring offset at the end.
            var maxCol = 0;

            //좌우로 Wiring의 Connection 정보 세팅
            bool reset;
            // Repeats until a full scan changes nothing. cMap and maxCol carry over between scans,
            // so a restart never lowers a column.
            do
            {
                reset = false;
                for (int i = 0; i < numOfUnities; ++i)
                {
                    var subInfo = cSubList[i];
                    var jointFrom = subInfo.Left.JointNumber;
                    var jointTo = subInfo.Right.JointNumber;
                    var jointMid = subInfo.MidStripJointNumberArray;
                    var multibindFrom = subInfo.Left.MultibindNumber;
                    var multibindTo = subInfo.Right.MultibindNumber;

                    var fromKey = 0;
                    var mid1Key = 0;
                    // First positive mid strip, or 0 when the row has none; this is the key
                    // checked against the left endpoint.
                    var midFirstKey = jointMid.FirstOrDefault(m => m > 0);
                    var toKey = 0;

                    if (jointFrom > 0)
                    {
                        fromKey = jointFrom;
                        if (!cMap.ContainsKey(jointFrom))
                        {
                            // StRow is set only on a key's first sighting, while EdRow is updated
                            // on every row that uses the key, so the pair spans its first and last
                            // rows.
                            cMap.Add(jointFrom, new ConMap() { StRow = i, FromLeft = true });
                        }
                        cMap[jointFrom].EdRow = i;
                    }
                    // When both a joint and a multibind sit on the left, both get entries, but the
                    // multibind becomes fromKey because it is assigned second.
                    if (multibindFrom > 0)
                    {
                        fromKey = multibindFrom;
                        if (!cMap.ContainsKey(multibindFrom))
                        {
                            cMap.Add(multibindFrom, new ConMap() { StRow = i, FromLeft = true });
                        }
                        cMap[multibindFrom].EdRow = i;
                    }

                    if (jointMid[0] > 0)
                    {
                        // mid1Key ends up as the last nonzero mid strip in array order, so the
                        // check against the right end below uses the nearest mid strip.
                        mid1Key = jointMid[0];
                        if (!cMap.ContainsKey(jointMid[0]))
                        {
                            // Mid-strip entries keep ConMap's default FromLeft of true, so the
                            // overlap pass moves them like left-side entries.
                            cMap.Add(jointMid[0], new ConMap() { StRow = i });
                        }
                        cMap[jointMid[0]].EdRow = i;
                    }
                    if (jointMid[1] > 0)
                    {
                        mid1Key = jointMid[1];
                        if (!cMap.ContainsKey(jointMid[1]))
                        {
                            cMap.Add(jointMid[1], new ConMap() { StRow = i });
                        }
                        cMap[jointMid[1]].EdRow = i;
                    }
                    if (jointMid[2] > 0)
                    {
                        mid1Key = jointMid[2];
                        if (!cMap.ContainsKey(jointMid[2]))
                        {
                            cMap.Add(jointMid[2], new ConMap() { StRow = i });
                        }
                        cMap[jointMid[2]].EdRow = i;
                    }
                    if (jointMid[3] > 0)
                    {
                        mid1Key = jointMid[3];
                        if (!cMap.ContainsKey(jointMid[3]))
                        {
                            cMap.Add(jointMid[3], new ConMap() { StRow = i });
                        }
                        cMap[jointMid[3]].EdRow = i;
                    }

                    if (multibindTo > 0)
                    {
                        toKey = multibindTo;
                        if (!cMap.ContainsKey(multibindTo))
                        {
                            cMap.Add(multibindTo, new ConMap() { StRow = i, FromLeft = false });
                        }
                        cMap[multibindTo].EdRow = i;
                    }
                    // Checked after multibindTo, so a right-side joint wins as toKey when both are
                    // present.
                    if (jointTo > 0)
                    {
                        toKey = jointTo;
                        if (!cMap.ContainsKey(jointTo))
                        {
                            cMap.Add(jointTo, new ConMap() { StRow = i, FromLeft = false });
                        }
                        cMap[jointTo].EdRow = i;
                    }

                    // Each ordering rule pushes the right-hand key one column past the left-hand
                    // one. Example: fromKey at column 2 and midFirstKey at column 1 moves
                    // midFirstKey to 3.
                    if (fromKey > 0 && midFirstKey > 0)
                    {
                        if (cMap[fromKey].Col >= cMap[midFirstKey].Col)
                        {
                            cMap[midFirstKey].Col = cMap[fromKey].Col + 1;
                            // A move on any record but cSubList's last restarts the scan at row 0,
                            // because earlier rows were checked against the old column. On the
                            // last record the move is kept and checking continues.
                            if (i < cSubList.Count - 1)
                            {
                                reset = true;
                                break;
                            }
                        }
                        if (maxCol < cMap[midFirstKey].Col)
                            maxCol = cMap[midFirstKey].Col;
                    }
                    if (fromKey > 0 && toKey > 0)
                    {
                        if (cMap[fromKey].Col >= cMap[toKey].Col)
                        {
                            cMap[toKey].Col = cMap[fromKey].Col + 1;
                            if (i < cSubList.Count - 1)
                            {
                                reset = true;
                                break;
                            }
                        }
                        if (maxCol < cMap[toKey].Col)
                            maxCol = cMap[toKey].Col;
                    }

                    // Mid strips are chained only where neighbouring array slots are both filled.
                    if (jointMid[0] > 0 && jointMid[1] > 0)
                    {
                        if (cMap[jointMid[0]].Col >= cMap[jointMid[1]].Col)
                        {
                            cMap[jointMid[1]].Col = cMap[jointMid[0]].Col + 1;
                            if (i < cSubList.Count - 1)
                            {
                                reset = true;
                                break;
                            }
                        }
                        if (maxCol < cMap[jointMid[1]].Col)
                            maxCol = cMap[jointMid[1]].Col;
                    }
                    if (jointMid[1] > 0 && jointMid[2] > 0)
                    {
                        if (cMap[jointMid[1]].Col >= cMap[jointMid[2]].Col)
                        {
                            cMap[jointMid[2]].Col = cMap[jointMid[1]].Col + 1;
                            if (i < cSubList.Count - 1)
                            {
                                reset = true;
                                break;
                            }
                        }
                        if (maxCol < cMap[jointMid[2]].Col)
                            maxCol = cMap[jointMid[2]].Col;
                    }
                    if (jointMid[2] > 0 && jointMid[3] > 0)
                    {
                        if (cMap[jointMid[2]].Col >= cMap[jointMid[3]].Col)
                        {
                            cMap[jointMid[3]].Col = cMap[jointMid[2]].Col + 1;
                            if (i < cSubList.Count - 1)
                            {
                                reset = true;
                                break;
                            }
                        }
                        if (maxCol < cMap[jointMid[3]].Col)
                            maxCol = cMap[jointMid[3]].Col;
                    }

                    // Uses the rightmost filled mid strip, so the right endpoint is pushed past
                    // all of them.
                    if (mid1Key > 0 && toKey > 0)
                    {
                        if (cMap[mid1Key].Col >= cMap[toKey].Col)
                        {
                            cMap[toKey].Col = cMap[mid1Key].Col + 1;
                            if (i < cSubList.Count - 1)
                            {
                                reset = true;
                                break;
                            }
                        }
                        if (maxCol < cMap[toKey].Col)
                            maxCol = cMap[toKey].Col;
                    }
                }

                if (reset)
                    continue;

                //동시간대 Symbol의 Model 직출시에는 여기서 Column 정리
                for (int c = 0; c <= maxCol && !reset; ++c)
                {
                    // Lazy query that is re-enumerated each time, so each pass filters on the
                    // current Col values.
                    var colRows = cMap.Where(w => w.Value.Col == c);
                    if (colRows.Count() > 1)
                    {
                        foreach (var colRow in colRows)
                        {
                            var targetRow = colRow.Value;
                            foreach (var another in colRows)
                            {
                                if (colRow.Key == another.Key)
                                    continue;
                                // The four tests are true exactly when the [StRow, EdRow] ranges
                                // share a row. Example: rows 0–2 and 2–4 overlap at row 2, but
                                // rows 0–1 and 2–4 do not.
                                var otherRow = another.Value;

                                //bool 값이 애매해지면 조건문에 문제 생겼을 가능성임...
                                if (targetRow.StRow <= otherRow.StRow && targetRow.EdRow >= otherRow.StRow ||
                                    targetRow.StRow <= otherRow.EdRow && targetRow.EdRow >= otherRow.EdRow ||
                                    otherRow.StRow <= targetRow.StRow && otherRow.EdRow >= targetRow.StRow ||
                                    otherRow.StRow <= targetRow.EdRow && otherRow.EdRow >= targetRow.EdRow)
                                {
                                    // The other entry moves right if it first appeared on a left
                                    // side or is a mid strip; otherwise this one moves. Everything
                                    // is then rescanned, since the move can break an ordering
                                    // rule.
                                    if (otherRow.FromLeft)
                                    {
                                        otherRow.Col++;
                                    }
                                    else
                                    {
                                        targetRow.Col++;
                                    }
                                    reset = true;
                                    break;
                                }
                            }
                            if (reset)
                                break;
                        }
                    }
                }
            } while (reset);

            // Shifts the columns to sit around slot 4 of 7, with integer division. Example: maxCol
            // 3 gives 4 - 1 = 3, so columns 0–3 become 3–6, and maxCol 0 puts the only column at
            // 4.
            var subCol = Convert.ToInt32(4 - maxCol / 2);
            foreach (var row in cMap.Values)
            {
                row.Col += subCol;
            }

            //VS_SYMBOL Table에 해당 정보가 유지되던가 jsb, lsm이 완전 제거되어버린다면 필요없는 코드겠지요. (천년만년..)
            for (int last = 0; last < numOfUnities; ++last)
            {
                int ix;
                // iSymStart keeps the row's first drawn column and iSymStNo its last. A value of 0
                // means unset, which holds because centred columns start at 1 while maxCol is 7 or
                // less.
                int iSymStart = 0;
                int iSymStNo = 0;
                var jsbLine = getSymField();
                var info = cSubList[last];
                int jointFrom = info.Left.JointNumber;
                int jointTo = info.Right.JointNumber;
                int[] jointMid = info.MidStripJointNumberArray;
                int multibindFrom = info.Left.MultibindNumber;
                int multibindTo = info.Right.MultibindNumber;
                string[] symbols = info.LongBindSymbols;
                // Same preference as the layout loop: a multibind wins on the left, a joint on the
                // right.
                int fromKey = multibindFrom > 0 ? multibindFrom : jointFrom;
                // A non-zero sum is read as at least one mid strip being present.
                int midSum = jointMid[0] + jointMid[1] + jointMid[2] + jointMid[3];
                int toKey = jointTo > 0 ? jointTo : multibindTo;

                // Symbol 생성 루틴.
                var szSymFrom = "J";
                var szSymPos = "L";
                string szSymConn = "M";
                if (fromKey > 0)
                {
                    ix = cMap[fromKey].Col;
                    if (iSymStart == 0) iSymStart = ix;
                    iSymStNo = ix;
                    szSymFrom = multibindFrom > 0 ? "D" : "J";
                    szSymPos = "L";
                    szSymConn = "M";
                    // S on the key's first row, E on its last, M between, with E overriding S for
                    // a single-row key. Example: StRow 0 and EdRow 2 draw S, M and E on rows 0, 1
                    // and 2.
                    if (cMap[fromKey].StRow == last) szSymConn = "S";
                    if (cMap[fromKey].EdRow == last) szSymConn = "E";

                    // A dash follows when anything is drawn further right; otherwise the bare
                    // source-and-side entry ends the row.
                    string szOut = (toKey > 0 || midSum > 0) ?
                        jChars["DS2"] : jChars[szSymFrom + szSymPos];
                    jsbLine[ix] = jChars[szSymFrom + szSymPos + szSymConn] + szOut;
                }
                if (midSum > 0)
                {
                    if (jointMid[0] > 0)
                    {
                        ix = cMap[jointMid[0]].Col;
                        if (iSymStart == 0) iSymStart = ix;
                        iSymStNo = ix;
                        szSymFrom = "M";
                        szSymPos = "M";
                        szSymConn = "M";
                        // Mid strips use D on the first row, U on the last and M between, giving
                        // MMD, MMU or MMM.
                        if (cMap[jointMid[0]].StRow == last) szSymConn = "D";
                        if (cMap[jointMid[0]].EdRow == last) szSymConn = "U";

                        // Only the first mid strip can open a row, and then it gets JR instead of
                        // a joining dash.
                        string szLft = fromKey == 0 ? jChars["JR"] : jChars["DS1"];
                        // A zero sum means neither the right endpoint nor the next mid strip
                        // exists, so the row ends here with JL.
                        string szOut = toKey + jointMid[1] == 0 ? jChars["JL"] : jChars["DS2"];
                        jsbLine[ix] = szLft + jChars[szSymFrom + szSymPos + szSymConn] + szOut;
                    }
                    if (jointMid[1] > 0)
                    {
                        ix = cMap[jointMid[1]].Col;
                        if (iSymStart == 0) iSymStart = ix;
                        iSymStNo = ix;
                        szSymFrom = "M";
                        szSymPos = "M";
                        szSymConn = "M";
                        if (cMap[jointMid[1]].StRow == last) szSymConn = "D";
                        if (cMap[jointMid[1]].EdRow == last) szSymConn = "U";

                        string szLft = jChars["DS1"];
                        string szOut = toKey + jointMid[2] == 0 ? jChars["JL"] : jChars["DS2"];
                        jsbLine[ix] = szLft + jChars[szSymFrom + szSymPos + szSymConn] + szOut;
                    }
                    if (jointMid[2] > 0)
                    {
                        ix = cMap[jointMid[2]].Col;
                        if (iSymStart == 0) iSymStart = ix;
                        iSymStNo = ix;
                        szSymFrom = "M";
                        szSymPos = "M";
                        szSymConn = "M";
                        if (cMap[jointMid[2]].StRow == last) szSymConn = "D";
                        if (cMap[jointMid[2]].EdRow == last) szSymConn = "U";

                        string szLft = jChars["DS1"];
                        string szOut = toKey + jointMid[3] == 0 ? jChars["JL"] : jChars["DS2"];
                        jsbLine[ix] = szLft + jChars[szSymFrom + szSymPos + szSymConn] + szOut;
                    }
                    if (jointMid[3] > 0)
                    {
                        ix = cMap[jointMid[3]].Col;
                        if (iSymStart == 0) iSymStart = ix;
                        iSymStNo = ix;
                        szSymFrom = "M";
                        szSymPos = "M";
                        szSymConn = "M";
                        if (cMap[jointMid[3]].StRow == last) szSymConn = "D";
                        if (cMap[jointMid[3]].EdRow == last) szSymConn = "U";

                        string szLft = jChars["DS1"];
                        string szOut = toKey == 0 ? jChars["JL"] : jChars["DS2"];
                        jsbLine[ix] = szLft + jChars[szSymFrom + szSymPos + szSymConn] + szOut;
                    }
                }
                if (toKey > 0)
                {
                    ix = cMap[toKey].Col;
                    if (iSymStart == 0) iSymStart = ix;
                    iSymStNo = ix;
                    szSymFrom = multibindTo > 0 ? "D" : "J";
                    szSymPos = "R";
                    szSymConn = "M";
                    if (cMap[toKey].StRow == last) szSymConn = "S";
                    if (cMap[toKey].EdRow == last) szSymConn = "E";

                    // With nothing to its left, the right endpoint opens the row with its bare JR
                    // or DR entry.
                    string szLft = (midSum > 0 || fromKey > 0) ?
                        jChars["DS1"] : jChars[szSymFrom + szSymPos];
                    jsbLine[ix] = szLft + jChars[szSymFrom + szSymPos + szSymConn];
                }

                // Empty slots strictly between the first and last drawn columns get a horizontal
                // run; slots outside that span stay empty.
                for (int i = iSymStart; i < iSymStNo; ++i)
                {
                    if (string.IsNullOrEmpty(jsbLine[i]))
                        jsbLine[i] = jChars["HOR"];
                }

                //Write Path Information : Internal Dump
                symbols[0] = jsbLine[1]; symbols[1] = jsbLine[2]; symbols[2] = jsbLine[3]; symbols[3] = jsbLine[4];
                // Slots 1–7 go to indices 0–6 of the record's own array, which therefore needs at
                // least seven entries. A column outside 1–7 is drawn into jsbLine but never
                // copied.
                symbols[4] = jsbLine[5]; symbols[5] = jsbLine[6]; symbols[6] = jsbLine[7];
            }
        }

        /// <summary>
        /// Keys combine a source letter (J, D or M), a side letter (L, R or M) and a connection
        /// letter (S/M/E for endpoints, D/M/U for mid strips). The two-letter keys are bare pieces,
        /// and DS1, DS2 and HOR are connectors.
        /// </summary>
        private Dictionary<string, string> GetJntChars()
        {
            var jChars = new Dictionary<string, string>
            {
                {"MMD","┳"},{"MMM","╋"},{"MMU","┻"},
                {"JLS","  ┏"},{"JLM","  ┣"},{"JLE","  ┗"},
                {"JRS","┓   "},{"JRM","┫   "},{"JRE","┛   "},
                {"DLS","◁━"},{"DLM","┣━"},{"DLE","┗━"},
                {"DRS","━▷ "},{"DRM","━┫ "},{"DRE","━┛ "},
                {"DR","◁"},{"JR","◀"},
                {"DL","▷ "},{"JL","▶ "},
                {"DS1","━"},{"DS2","━ "},{"HOR","━━━ "}
            };
            return jChars;
        }

        /// <summary>
        /// A new field per row keeps glyphs from leaking between rows; the empty strings mark slots
        /// the gap fill may replace.
        /// </summary>
        private Dictionary<int, string> getSymField()
        {
            var field = new Dictionary<int, string>
            {
                {1,""}, {2,""}, {3,""}, {4,""}, {5,""}, {6,""}, {7,""}
            };
            return field;
        }
    }

    public class ConMap
    {
        public ConMap()
        {
            Col = 0;
            // Every creation in setContactNo sets StRow explicitly, so this default is always
            // overwritten there.
            StRow = 999;
            EdRow = 0;
            // Kept as true for mid-strip entries, which are created without setting it.
            FromLeft = true;
        }
        /// <summary>
        /// Column before centring; setContactNo adds the centring offset at the end.
        /// </summary>
        public int Col { get; set; }
        public int StRow { get; set; }
        public int EdRow { get; set; }
        public bool FromLeft { get; set; }
    }
}
