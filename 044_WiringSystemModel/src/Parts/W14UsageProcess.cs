using System.Collections.Generic;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// Work14_# 시트를 기본으로 한 usage 계산식을 출력하기위한 데이터 프로세싱 클래스
    /// </summary>
    public class W14UsageProcess
    {
        /// <summary>
        /// ctor
        /// </summary>
        public W14UsageProcess()
        {
            // All fourteen usage counters start at zero. IntegratedMap starts empty and is filled
            // separately, keyed "1" to "14".
            ItemName = "";
            IntegratedMap = new Dictionary<string, int>();
            _1Usg = 0;
            _2Usg = 0;
            _3Usg = 0;
            _4Usg = 0;
            _5Usg = 0;
            _6Usg = 0;
            _7Usg = 0;
            _8Usg = 0;
            _9Usg = 0;
            _10Usg = 0;
            _11Usg = 0;
            _12Usg = 0;
            _13Usg = 0;
            _14Usg = 0;
        }
        /// <summary>
        /// ctor
        /// 값 복사
        /// </summary>
        /// <param name="usg"></param>
        public W14UsageProcess(W14UsageProcess usg)
        {
            // The new object shares the same IntegratedMap instance as the source, so a change to
            // the map through either object shows in both.
            ItemName = usg.ItemName;
            IntegratedMap = usg.IntegratedMap;
            // The counters are copied from the source's own _nUsg properties.
            _1Usg = usg._1Usg;
            _2Usg = usg._2Usg;
            _3Usg = usg._3Usg;
            _4Usg = usg._4Usg;
            _5Usg = usg._5Usg;
            _6Usg = usg._6Usg;
            _7Usg = usg._7Usg;
            _8Usg = usg._8Usg;
            _9Usg = usg._9Usg;
            _10Usg = usg._10Usg;
            _11Usg = usg._11Usg;
            _12Usg = usg._12Usg;
            _13Usg = usg._13Usg;
            _14Usg = usg._14Usg;
        }
        /// <summary>
        /// _1Usg을 구합니다.
        /// </summary>
        public int _1Usg { get; set; }
        /// <summary>
        /// _2Usg을 구합니다.
        /// </summary>
        public int _2Usg { get; set; }
        /// <summary>
        /// _3Usg을 구합니다.
        /// </summary>
        public int _3Usg { get; set; }
        /// <summary>
        /// _4Usg을 구합니다.
        /// </summary>
        public int _4Usg { get; set; }
        /// <summary>
        /// _5Usg을 구합니다.
        /// </summary>
        public int _5Usg { get; set; }
        /// <summary>
        /// _6Usg을 구합니다.
        /// </summary>
        public int _6Usg { get; set; }
        /// <summary>
        /// _7Usg을 구합니다.
        /// </summary>
        public int _7Usg { get; set; }
        /// <summary>
        /// _8Usg을 구합니다.
        /// </summary>
        public int _8Usg { get; set; }
        /// <summary>
        /// _9Usg을 구합니다.
        /// </summary>
        public int _9Usg { get; set; }
        /// <summary>
        /// _10Usg을 구합니다.
        /// </summary>
        public int _10Usg { get; set; }
        /// <summary>
        /// _11Usg을 구합니다.
        /// </summary>
        public int _11Usg { get; set; }
        /// <summary>
        /// _12Usg을 구합니다.
        /// </summary>
        public int _12Usg { get; set; }
        /// <summary>
        /// _13Usg을 구합니다.
        /// </summary>
        public int _13Usg { get; set; }
        /// <summary>
        /// _14Usg을 구합니다.
        /// </summary>
        public int _14Usg { get; set; }
        /// <summary>
        /// ItemName을 구합니다.
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// IntegratedMap을 구합니다.
        /// </summary>
        public Dictionary<string, int> IntegratedMap { get; set; }
    }
}
