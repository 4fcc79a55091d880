/*
 * Holds one wire's specification as read from a spreadsheet row; every string starts empty and CSA
 * at zero, and Dummy can be set only through SetDummy.
 */
namespace ProjectSystem.Util
{
    public class WireSpec
    {
        public WireSpec()
        {
            CSA = 0d;
            Name = string.Empty;
            Color = string.Empty;
            Material = string.Empty;
            HarnessCode = string.Empty;
            AppCode = string.Empty;
            Desc = string.Empty;
            LibraryId = string.Empty;
            Dummy = string.Empty;
        }

        public double CSA { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public string Material { get; set; }
        public string HarnessCode { get; set; }
        public string AppCode { get; set; }
        public string Desc { get; set; }
        public string LibraryId { get; set; }
        public string Dummy { get; private set; }

        /// <summary>
        /// Joins five fields with slashes: harness code H1, CSA 0.5, colour R, an empty app code
        /// and material FLRY give "H1/0.5/R//FLRY". Call it after the fields are final.
        /// </summary>
        public void SetDummy()
        {
            Dummy = HarnessCode + "/" + CSA.ToString() + "/" + Color + "/" + AppCode + "/" + Material;
        }
    }
}
