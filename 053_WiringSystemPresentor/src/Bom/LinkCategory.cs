namespace WiringSystem.Presentor.Bom
{
    //210401 Joint Type 추가
    public enum LinkCategory
    {
        /// <summary>
        /// Link kinds between wires.
        /// </summary>
        Joint, //일반 조인트 - 전선 두개 연결
        MultiBind //멀티 본드 - 일반 조인트보단 조금 다르게
    }
}
