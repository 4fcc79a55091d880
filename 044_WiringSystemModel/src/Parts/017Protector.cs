namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// 프로텍터의 Type입니다.
    /// </summary>
    public class Protector : Part
    {
        /// <summary>
        /// ProtectorImage의 Type입니다.
        /// </summary>
        public Protector()
        {
            // The image holder is always allocated, so callers can set the up and down image ids
            // without a null check.
            CoverDirectionImage = new CoverDirectionImage();
        }
        /// <summary>
        /// CoverDirectionImage를 구합니다.
        /// </summary>
        public CoverDirectionImage CoverDirectionImage { get; set; }
    }

    /// <summary>
    /// Protector의 Image정보의 Type입니다.
    /// </summary>
    public class CoverDirectionImage
    {
        /// <summary>
        /// ProtectorImage의 Type입니다.
        /// </summary>
        public CoverDirectionImage()
        {
            UpImageid = "";
            DownImageid = "";
        }
        /// <summary>
        /// UpImageid을 구합니다.
        /// </summary>
        public string UpImageid { get; set; }
        /// <summary>
        /// DownImageid을 구합니다.
        /// </summary>
        public string DownImageid { get; set; }
    }
}
