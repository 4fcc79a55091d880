namespace WiringSystem.Presentor.Management
{
    using System.Windows.Forms;


    //210412 CBD SCM 신규 프로젝트 생성 시 참조 리비전을 지정할 수 있는 기능 추가하기
    public class NewRevisionInformation
    {
        /// <summary>
        /// Library id and library revision id used when a new revision refers to an existing one.
        /// </summary>
        public string LibId { get; set; }
        public string LibRevId { get; set; }
    }
}
