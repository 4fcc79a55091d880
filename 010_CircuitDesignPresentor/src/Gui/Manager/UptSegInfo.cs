/*
 * Holds an integer length and two strings, filled either property by property after the empty
 * constructor or all at once through the three-argument constructor.
 */
namespace CircuitDesignPresentor.Gui.Manager
{
    public class UptSegInfo
    {
        public int Length { get; set; }
        public string Material { get; set; }
        public string Method { get; set; }

        /// <summary>
        /// Leaves Length at 0 and Material and Method null until a caller assigns them.
        /// </summary>
        public UptSegInfo() { }

        /// <summary>
        /// 導線材質更新歷程物件
        /// </summary>
        /// <param name="length">更新導線長度</param>
        /// <param name="material">更新導線材質</param>
        /// <param name="method">更新施工方式</param>
        public UptSegInfo(int length, string material, string method)
        {
            this.Length = length;
            this.Material = material;
            this.Method = method;
        }
    }
}
