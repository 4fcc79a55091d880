/*
 * Shared Korean UI message strings for comparison mismatches: a missing wire, and differing
 * harness code, option, wire colour, cross-section, material, connector name, pin number and
 * plating.
 */
namespace CircuitDesignPresentor.Gui.Report
{
    public class Msg
    {
        public Msg()
        {
        }
        public static string MISS_WIRE = "와이어 누락";
        public static string DIFF_HARNESSCODE = "하네스코드가 다릅니다.";
        public static string DIFF_OPTION = "옵션이 다릅니다.";
        public static string DIFF_COLOR = "와이어 색상이 다릅니다.";
        public static string DIFF_CSA = "와이어 단면적이 다릅니다.";
        public static string DIFF_MAT = "와이어 재질이 다릅니다.";
        public static string DIFF_CONN_NAME = "커넥터 이름이 다릅니다.";
        public static string DIFF_PIN_NAME = "핀 넘버가 다릅니다.";
        public static string DIFF_PLATE = "도금이 다릅니다.";
    }
}
