namespace WiringSystem.Presentor.Management
{    
    /// <summary>
    /// 프로젝트.
    /// </summary>
    public enum ProjectCategory : int
    {
        /// <summary>
        /// 프로젝트.
        /// </summary>
        Project = 1,

        /// <summary>
        /// 모델.
        /// </summary>
        ModelYear = 2,

        /// <summary>
        /// 설계.
        /// </summary>
        Step = 3,

        /// <summary>
        /// 항목.
        /// </summary>
        SectionItem = 4,

        /// <summary>
        /// 리비전/타입.
        /// </summary>
        Revision = 5,

        /// <summary>
        /// 설계.
        /// </summary>
        Design = 6
    }
}
