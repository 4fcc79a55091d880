/*
 * One check error: a category, a name and a message.
 */
namespace WiringSystem.Presentor.Bom
{
    public class DRC_ErrorInfo
    {
        public string Category { get; set; }
        public string Name { get; set; }
        public string ErrMessage { get; set; }
    }
}
