/*
 * Declares two string-only row types. HEATTubeData leaves its five fields null until they are set.
 * HEATTubeDataForTXT adds etc and PartNo and starts all seven fields as empty strings.
 */
using System;

namespace WiringSystem.Presentor.Bom
{
    public class HEATTubeData
    {
        public string Type { get; set; }
        public string ShirinkTube { get; set; }
        public string Terminal { get; set; }
        public string MainWire { get; set; }
        public string Combi { get; set; } 
    }

    public class HEATTubeDataForTXT
    {

        /// <summary>
        /// Empty strings rather than null let every field be read or joined without null checks.
        /// </summary>
        public HEATTubeDataForTXT()
        {
           Type = "";
           Terminal = "";
           ShirinkTube = "";
           MainWire = "";
           Combi = "";
           etc = "";
           PartNo = "";
        }
        public string Type { get; set; }
        public string Terminal { get; set; }
        public string ShirinkTube { get; set; }
        public string MainWire { get; set; }
        public string Combi { get; set; }
        public string etc { get; set; }
        public string PartNo { get; set; }

    }
}
