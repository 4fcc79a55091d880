/*
 * Groups the values the report checks share: wire length limits, column and direction labels,
 * material and unit codes, and the error messages reported for each failed check. A static map
 * keyed by string holds library errors as LibErrInfo.
 */
using System.Collections.Generic;

namespace WiringSystem.Presentor.Report.Data
{
    public static class StBom
    {
        /// <summary>
        /// It has no initialiser, so it stays null until some code assigns it. Readers must not
        /// assume it exists.
        /// </summary>
        public static Dictionary<string, LibErrInfo> LibErrorMap;

        public const int SORT_CONTROL = 10;

        /// <summary>
        /// These are the bounds for cut length. WIRE_MIN_LENGTH is also reused as the minimum in
        /// the MLENGTH_UNDER message.
        /// </summary>
        public const int WIRE_MIN_LENGTH = 120;
        public const int WIRE_MAX_LENGTH = 99999;

        public const string FTML = "From Terminal";
        public const string TTML = "To Terminal";

        public const string FROM = "FROM";
        public const string TO = "TO";

        public const string TRUE = "TRUE";

        public const string EARTH = "EARTH";
        
        public const string TUBE = "TUBE";
        public const string PAD = "PAD";
        public const string RAYFLEX = "RAYFLEX";
        
        public const string PAD_VS = "VS";
        public const string PAD_VD = "VD";

        public const string ZHPVC = "ZHPVC";

        public const string UNIT_G = "G";
        public const string UNIT_M = "M";
        public const string UNIT_MM = "MM";
        public const string UNIT_EA = "EA";

        public const string SHIELD_19MM_TAPE = "B";

        /// <summary>
        /// Because these are const, their text is copied into any referencing assembly when it
        /// compiles.
        /// </summary>
        public const string LIBRARY_ERR_SPECSIZE = "조건을 만족하는 자재를 찾을 수 없습니다.";
        public const string LIBRARY_ERR_MSG = "Library에 등록되지 않은 자재입니다.";
        public const string NONREG_TAPESET = "Tape set manager에 등록되지 않은 코드입니다.";
        public const string EMPTY_SLD_MATERIAL = "Shield Wire 재질(Alias)이 누락되었습니다.";
        public const string JOINT_BRANCH_OVER = "조인트 지선 수가 기준치를 초과했습니다.(max:3EA)";
        public const string MANAGEMENT_LIST = "관리품목 리스트에 등록된 자재를 발견했습니다.";
        public const string EMPTY_WATERPROOF_PN = "막음씰(핀)이 누락되었습니다.";
        public const string OMIT_WIRE = "도면에서 회로를 찾을 수 없습니다.";
        public const string NOT_REGST = "WireList에 등록되지 않은 회로입니다.";

        /// <summary>
        /// These are static rather than const because joining a string and an int is not a constant
        /// expression. With the limits above, the texts end in "(min:120)" and "(max:99999)".
        /// </summary>
        public static string WIRELENGTH_UNDER = "절단길이가 기준값에 미치지 못합니다.(min:" + WIRE_MIN_LENGTH + ")";
        public static string WIRELENGTH_UNDER_MLENGTH = "절단길이가 중간탈피 길이에 미치지 못합니다.";
        public static string WIRELENGTH_OVER = "절단길이가 기준값을 초과했습니다.(max:" + WIRE_MAX_LENGTH + ")";
        public static string MLENGTH_UNDER = "중간탈피길이가 기준값에 미치지 못합니다.(min:" + WIRE_MIN_LENGTH + ")";
    }
}
