/*
 * Tape part with width, length and material, defaulting to zero and empty. Copying takes those
 * three values, but the copy gets a new id and default Part fields.
 */
using System;
using NetDataPkg.NewLibData;

namespace NetDataPkg.NewLibData
{
    [Serializable]
    public class Tape : Part
    {
        public Tape()
        {
            Width = 0;
            Length = 0;
            Material = "";
        }

        public Tape(Tape tape)
        {
            Width = tape.Width;
            Length = tape.Length;
            Material = tape.Material;
        }

        #region Attribute
        public double Width { get; set; }
        public double Length { get; set; }
        public string Material { get; set; }
        #endregion

    }
}
