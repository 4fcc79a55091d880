namespace Lemonade.Core
{
    public enum DbOperationType
    {
        Create,
        Update,
        Delete,
        Paste,
        Copy
    }

    /// <summary>
    /// Copy returns the interface type, so callers must cast to reach concrete members.
    /// </summary>
#if DUPLICATE_COPY // ICoreModel builds from 059_LemonadeCore/src/ICoreModel.cs
    public interface ICoreModel
    {
        string Id { get; set; }
        int Category { get; set; }
        ICoreModel Copy();
    }
#endif
}
