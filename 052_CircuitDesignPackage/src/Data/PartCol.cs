namespace CircuitDesignPackage.Data
{
    public class PartCol
    {
        public PartCol() { }

        /// <summary>
        /// This key does not come from the net data and is not written to the database.
        /// </summary>
        public const string OldPartNo = "OldPartNo";  // NetData에는 없는 속성임. DB에 저장 X --> 부품번호 조회 시 이전 부품번호 쿼리 검색하기 위해서 사용
        public const string RowId = "RowId";
        // The part-number table's number and description columns (068 PnlPartNumberTable,
        // PartTableController), written for this build with the names the other column classes give them.
        public const string PartNo = "PartNo";
        public const string Description = "Description";
    }
}
