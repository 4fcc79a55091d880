/*
 * Clip part type that adds an insert length, starting at 0, and an image id, starting empty, to
 * Part.
 */
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Model.Parts
{
    public class Clip : Part
    {
        public Clip()
        {
            Insertlength = 0;
            FBDImageid = "";
        }

        public int Insertlength { get; set; }
        public string FBDImageid { get; set; }

    }
}
