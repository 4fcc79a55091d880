// Written from its callers (066_MongoAccess MongoPool, 010 DBCommand, 008 ucNew and DataTransfer)
// because no file of the tree declares it; members are those the callers use.
using System.Collections.Generic;

namespace NetDataPkg.LibBaseData
{
    /// <summary>
    /// A user's library bookmarks (table <see cref="Tables.BookMark"/>), keyed by the user id: the
    /// bookmarked library ids, each with its library type ("Housing", "Wire" …).
    /// </summary>
    public class BookMark : MongoRepository.IEntity, MongoRepository.IEntity<string>
    {
        public BookMark()
        {
            Id = string.Empty;
            BookmarkDatas = new Dictionary<string, string>();
        }

        public string Id { get; set; }

        /// <summary>Library id → library type.</summary>
        public Dictionary<string, string> BookmarkDatas { get; set; }

        /// <summary>Bookmarks the libraries; one already bookmarked takes the given type.</summary>
        public void AddBookmarks(List<string> libraryIds, string type)
        {
            foreach (var id in libraryIds)
                BookmarkDatas[id] = type;
        }

        /// <summary>Drops the bookmarks of the libraries; ids not bookmarked are passed over.</summary>
        public void DeleteBookmarks(List<string> libraryIds)
        {
            foreach (var id in libraryIds)
                BookmarkDatas.Remove(id);
        }
    }
}
