/*
 * Plain data holder for one clip: a rotation count plus eight string properties covering part
 * numbers, option, section, type, image and code.
 */
namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class ClipInfo
    {
        /// <summary>
        /// A public field rather than a property, so it cannot be data-bound or intercepted like
        /// the others.
        /// </summary>
        public int RotateCount = 0;
        public ClipInfo()
        {
            // Every string starts empty rather than null; the auto-property setters still accept
            // null afterwards.
            this.InternalNumber = "";
            this.ManufacturerNumber = "";
            this.TALDAVEXPartNumber = "";
            this.RotateCount = 0;
            this.Option = "";
            this.SectionCode = "";
            this.ClipType = "";
            this.ImageId = "";
            this.ClipCode = "";
        }

        public string InternalNumber { get; set; }
        public string ManufacturerNumber { get; set; }
        public string TALDAVEXPartNumber { get; set; }
        public string Option { get; set; }
        public string SectionCode { get; set; }
        public string ClipType { get; set; }
        public string ImageId { get; set; }
        public string ClipCode { get; set; }

    }
}
