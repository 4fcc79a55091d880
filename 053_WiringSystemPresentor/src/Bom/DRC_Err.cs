namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Errortype set
    /// 사양코드,피복성분,피복색상 DRC 체크시 에러시 보여지는 구분 string
    /// </summary>
    public static class DRC_Err
    {
        /// <summary>
        /// These are public static fields, not const, so any code can reassign them at runtime.
        /// </summary>
        public static string DUPLICATION = "중복";
        public static string DIFFERENCE = "차이";
        public static string NONE_REG = "미등록";
        public static string NONE_USED = "미사용";
        public static string SAME_OPT = "사양";
        /// <summary>
        /// The displayed text is Korean, except the JOINT and LEAD WIRE labels.
        /// </summary>
        public static string JOINT_CHK = "JOINT 적합성";
        public static string SLD_LEAD = "LEAD WIRE";
    }
}
