namespace CircuitDesignPresentor.Create.UnShare
{
    /// <summary>
    /// unshare operation type
    /// </summary>
    public enum UnShareType
    {
        /// <summary>
        ///  one shared partinfo in project
        /// </summary>
        OneSharedInProject,

        /// <summary>
        /// one shared partinfo in design
        /// </summary>
        OneSharedInDesign,

        /// <summary>
        /// multiple shared partinfo in design
        /// </summary>
        MultipleSharedInDesign
    }
}
