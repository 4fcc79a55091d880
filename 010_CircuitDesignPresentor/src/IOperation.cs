namespace CircuitDesignPresentor
{
    /// <summary>
    /// Operations driven by controller key and mouse events; ExcuteAction reports whether an action
    /// was run.
    /// </summary>
#if DUPLICATE_COPY // IControllerOperation builds from 051_CircuitDesignPresentor/src/IControllerOperation.cs
    public interface IControllerOperation
    {
        void KeyDownOperate();
        void MouseUpOperate(int sizeCatg, bool disConnMode);
        bool ExcuteAction { get; }
    }
#endif

    public interface IOperation
    {
        EntityOperationInfo Operate();
    }

    /// <summary>
    /// Change state of an item between revisions.
    /// </summary>
    internal enum RevisionStatus
    {
        NoChanged,
        Changed,
        Added,
        Deleted
    }

    /// <summary>
    /// Result categories of a refresh comparison.
    /// </summary>
#if DUPLICATE_COPY // RefreshCatg builds from 051_CircuitDesignPresentor/src/RefreshCatg.cs
    public enum RefreshCatg
    {
        Same,
        Different,
        New,
        None,
        Error,
    }
#endif
}
