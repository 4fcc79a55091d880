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
