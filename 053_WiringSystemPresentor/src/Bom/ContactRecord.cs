/*
 * Holds the bill-of-materials data for one contact: press and terminal part numbers, strip width,
 * connector part, location, hole and group, correction and shield lengths, and joint and
 * multi-bind counts. Two read-only properties turn the variable-length part number lists into
 * fixed-size string arrays for filling spreadsheet cells. Init returns an existing record to the
 * same defaults the constructor sets, so one instance can be reused between contacts.
 */
using System.Collections.Generic;

namespace WiringSystem.Presentor.Bom
{
    public class ContactRecord
    {
        /// <summary>
        /// Strings start as empty text, numbers as zero, and both lists are created here, so the
        /// array properties below can read the lists without a null check.
        /// </summary>
        public ContactRecord()
        {
            PreviousPressPartNumber = "";
            EtcPreviousPressPartNumbers = new List<string>();
            TerminalPartNumber = "";
            CrimpTerminalPartNumber = "";
            TerminalStripWidth = 0;

            EtcBindTerminals = new List<WireBindInfo>();
            ConnectorNumber = 0;
            ConnectorPartNumber = "";
            ConnectorLocation = "";
            ConnectorHoleNumber = "";
            ConnectorGroupNo = "";
            WireCorrectionLength = 0;
            CavityCorrectionLength = 0;
            RemainsShieldLength = 0;
            JointNumber = 0;
            MultibindNumber = 0;
            middlestripLength = 0;
        }

        /// <summary>
        /// Resets to the constructor's defaults, but clears the two lists in place instead of
        /// creating new ones. Any code that still holds a reference to either list sees it emptied.
        /// </summary>
        public void Init()
        {
            PreviousPressPartNumber = "";
            EtcPreviousPressPartNumbers.Clear();
            TerminalPartNumber = "";
            CrimpTerminalPartNumber = "";
            TerminalStripWidth = 0;
            EtcBindTerminals.Clear();
            ConnectorNumber = 0;
            ConnectorPartNumber = "";
            ConnectorLocation = "";
            ConnectorHoleNumber = "";
            ConnectorGroupNo = "";
            WireCorrectionLength = 0;
            CavityCorrectionLength = 0;
            RemainsShieldLength = 0;
            JointNumber = 0;
            MultibindNumber = 0;
            middlestripLength = 0;
        }



        public string PreviousPressPartNumber { get; set; }

        public List<string> EtcPreviousPressPartNumbers { get; set; }
        /// <summary>
        /// 用于电子表格填充的数组
        /// </summary>
        public string[] EtcPreviousPressPartNumberArray
        {
            get
            {
                // A new array of exactly five slots is built on every read, and unused slots hold
                // empty text. With two numbers, say P1 and P2, the result is P1, P2 and three
                // empty strings.
                string[] array = new string[5];
                for (int i = 0; i < 5; i++)
                {
                    array[i] = "";
                }
                int count = EtcPreviousPressPartNumbers.Count;
                for (int i = 0; i < count; i++)
                {
                    // Entries after the fifth are dropped, so the array length never changes.
                    if (i == 5) break;
                    array[i] = EtcPreviousPressPartNumbers[i];
                }
                return array;
            }
        }

        /// <summary>
        /// 端子零件编号
        /// </summary>
        public string TerminalPartNumber { get; set; }

        /// <summary>
        /// 切端子条料的宽度
        /// </summary>
        public double TerminalStripWidth { get; set; }


        /// <summary>
        /// 压接端子零件编号
        /// </summary>
        public string CrimpTerminalPartNumber { get; set; }


        public double middlestripLength { get; set; }

        /// <summary>
        /// 压其他端子
        /// </summary>
        public List<WireBindInfo> EtcBindTerminals { get; set; }


        /// <summary>
        /// 压其他端子数组
        /// </summary>
        public string[] EtcBindTerminalPartNumberArray
        {
            get
            {
                // Works like the five-slot array above, but with two slots filled from the
                // TerminalPartNumber of the first two bind entries. One entry gives its number and
                // one empty string; a third entry is ignored.
                string[] array = new string[2];
                for (int i = 0; i < 2; i++)
                {
                    array[i] = "";
                }
                int count = EtcBindTerminals.Count;
                for (int i = 0; i < count; i++)
                {
                    if (i == 2) break;
                    array[i] = EtcBindTerminals[i].TerminalPartNumber;
                }
                return array;
            }
        }


        /// <summary>
        /// 线体行
        /// </summary>
        public int ConnectorNumber { get; set; }

        

        /// <summary>
        /// 插座零件编号
        /// </summary>
        public string ConnectorPartNumber { get; set; }

        /// <summary>
        /// 插座位置
        /// </summary>
        public string ConnectorLocation { get; set; }


        /// <summary>
        /// 插座孔编号
        /// </summary>
        public string ConnectorHoleNumber { get; set; }


        /// <summary>
        /// 端子Group编号
        /// </summary>
        public string ConnectorGroupNo { get; set; }


        /// <summary>
        /// 线体补正长度
        /// </summary>
        public double WireCorrectionLength { get; set; }

        /// <summary>
        /// 线段需要补正长度
        /// </summary>
        public double CavityCorrectionLength { get; set; }


        /// <summary>
        /// 铠装残留的屏蔽长度
        /// </summary>
        public double RemainsShieldLength { get; set; }


        /// <summary>
        /// 拼接数 
        /// </summary>
        public int JointNumber { get; set; }

        /// <summary>
        ///  多重连接数
        /// </summary>
        public int MultibindNumber { get; set; }
    }
}
