namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// Work14 라는 문구로 시작하는 파일들의 데이터 Type입니다.(OCost파일 내에 들어갑니다.)
    /// </summary>
    public class Work14
    {
        /// <summary>
        /// PartNumer을 구합니다.
        /// </summary>
        public string PartNumner { get; set; }
        /// <summary>
        /// Name을 구합니다.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Value를 구합니다.
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// All three strings start empty, so a blank row serializes as empty fields rather than
        /// missing ones.
        /// </summary>
        public Work14()
        {
            PartNumner = "";
            Name = "";
            Value = "";
        }
    }
}
