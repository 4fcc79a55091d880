namespace CircuitDesignPackage.Data
{
    public class FunctionCol
    {
        /// <summary>
        /// 해당없음
        /// </summary>
        public const string None = "None";
        /// <summary>
        /// 삽입
        /// </summary>
        public const string Insert = "Insert";
        /// <summary>
        /// 추가
        /// </summary>
        public const string Add = "Add";
        /// <summary>
        /// 삭제
        /// </summary>
        public const string Delete = "Delete";
        /// <summary>
        /// 전체삭제
        /// </summary>
        public const string DeleteAll = "DeleteAll";
        /// <summary>
        /// 삭제
        /// </summary>
        public const string Del = "Del";
        /// <summary>
        /// 선택
        /// </summary>
        public const string Selection = "Selection";
        /// <summary>
        /// 연결
        /// </summary>
        public const string Link = "Link";
        /// <summary>
        /// 연결 해제
        /// </summary>
        public const string UnLink = "UnLink";
        /// <summary>
        /// 새로 고침
        /// </summary>
        public const string Refresh = "Refresh";
        /// <summary>
        /// 핀 매핑
        /// </summary>
        public const string PinMap = "PinMapping";
        /// <summary>
        /// 저장
        /// </summary>
        public const string Save = "Save";
        /// <summary>
        /// 업데이트
        /// </summary>
        public const string Update = "Update";
        /// <summary>
        /// 제어창지우기
        /// </summary>
        public const string Clear = "Clear";
        /// <summary>
        /// 검색
        /// </summary>
        public const string Search = "Search";
        /// <summary>
        /// 업로드
        /// </summary>
        public const string Upload = "Upload";
    }
}
