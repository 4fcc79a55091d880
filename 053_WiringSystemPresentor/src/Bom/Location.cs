namespace WiringSystem.Presentor.Bom
{
    //220131 : 수치자동계산을 위한 위치값
    public enum Location
    {
        /// <summary>
        /// Side of a part used for automatic dimension calculation; Both covers left and right.
        /// </summary>
        None,
        Left,
        Right,
        Both
    }
}
