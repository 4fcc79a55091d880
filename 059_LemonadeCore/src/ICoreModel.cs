namespace Lemonade.Core
{
#if DUPLICATE_COPY // DbOperationType builds from 048_LemonadeCore/src/ICoreModel.cs
    public enum DbOperationType
    {
        Create,
        Update,
        Delete,
        Paste,
        Copy
    }
#endif

    public interface ICoreModel
    {

        string Id { get; set; }

        int Category { get; set; }

        /// <summary>
        /// Returns an ICoreModel that callers treat as a separate model.
        /// </summary>
        ICoreModel Copy();
    }
}
