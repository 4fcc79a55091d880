namespace CADVizorSetting.Module
{
    /// <summary>
    /// 프로그램의 분류 형식
    /// </summary>
    public enum ProgramType
    {
        Total = 0
    }
}
