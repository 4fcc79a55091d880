// Stand-in for the Auth server (not the real server): the user documents in the auth database,
// looked up at login and written by the --add-user option.
using System;
using System.Globalization;
using MongoDB.Bson;
using NetDataAccess;

namespace CADvizor.Servers
{
    /// <summary>
    /// The client reads its own user document from auth/User (login dialog) and from auth/SzUser
    /// (main window, password change), so a user is written to both and looked up in both.
    /// </summary>
    internal sealed class UserAccounts
    {
        public const string AuthDatabase = "auth";
        private static readonly string[] UserCollections = { "SzUser", "User" };

        private readonly DocumentStore _store;

        public UserAccounts(DocumentStore store)
        {
            _store = store;
        }

        /// <summary>The stored document of the user, or null when none is stored.</summary>
        public BsonDocument Find(string userId)
        {
            foreach (string collection in UserCollections)
            {
                BsonDocument document = _store.FindById(AuthDatabase, collection, userId);
                if (document != null)
                    return document;
            }
            return null;
        }

        /// <summary>
        /// Writes (or replaces) the user. The password is kept exactly as given: the string the
        /// client's NetObjUtil.EncryptPassword produces and sends at login.
        /// </summary>
        public SzUser Add(string domain, string userId, string encryptedPassword, string role, string name)
        {
            SzUser user = new SzUser
            {
                Id = userId,
                Domain = domain,
                Password = encryptedPassword,
                Role = role,
                Name = name,
                CreationTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                RegisteredDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
            };
            BsonDocument document = user.ToBsonDocument();
            foreach (string collection in UserCollections)
                _store.Save(AuthDatabase, collection, new[] { document });
            return user;
        }

        /// <summary>The session form of a stored user document (the fields the session table reads).</summary>
        public static SzUser ToSessionUser(BsonDocument document)
        {
            return new SzUser
            {
                Id = document["_id"].ToString(),
                Domain = Text(document, "Domain"),
                Name = Text(document, "Name"),
                Role = Text(document, "Role")
            };
        }

        public static string Text(BsonDocument document, string field)
        {
            BsonValue value;
            if (!document.TryGetValue(field, out value) || value.IsBsonNull)
                return null;
            return value.IsString ? value.AsString : value.ToString();
        }
    }
}
