// Stand-in for the Auth and Middleware servers (not the real servers): the listener on the "CVA"
// port, which answers logins, the named middleware requests and the Protocol B data operations.
using System;
using System.Collections.Generic;
using System.Globalization;
using LiteNetLib;
using LiteNetLib.Utils;
using MongoDB.Bson;
using MongoDB.Driver;
using NetDataAccess;

namespace CADvizor.Servers
{
    /// <summary>
    /// Auth and Middleware share one endpoint and connect key, so one listener plays both. A
    /// request whose first query has a Tag and no data operation is a named request; any other
    /// request is a list of data operations run in order, each answered in the same position of
    /// the reply's Queries.
    /// </summary>
    internal sealed class MiddlewareServer : INetEventListener
    {
        private readonly DocumentStore _store;
        private readonly UserAccounts _users;
        private readonly SessionTable _sessions = new SessionTable();

        public MiddlewareServer(DocumentStore store)
        {
            _store = store;
            _users = new UserAccounts(store);
        }

        public void OnPeerConnected(NetPeer peer)
        {
            Log.Info("CVA {0} connected", peer);
        }

        public void OnPeerDisconnected(NetPeer peer, DisconnectInfo disconnectInfo)
        {
            UserLogin login = _sessions.Close(peer);
            if (login != null)
                Log.Info("CVA {0} disconnected ({1}); session of '{2}' ended", peer, disconnectInfo.Reason, login.User.Id);
            else
                Log.Info("CVA {0} disconnected ({1})", peer, disconnectInfo.Reason);
        }

        public void OnNetworkError(NetEndPoint endPoint, int socketErrorCode)
        {
            Log.Error("CVA network error {0} on {1}", socketErrorCode, endPoint);
        }

        public void OnNetworkReceiveUnconnected(NetEndPoint remoteEndPoint, NetDataReader reader, UnconnectedMessageType messageType)
        {
        }

        public void OnNetworkLatencyUpdate(NetPeer peer, int latency)
        {
        }

        public void OnNetworkReceive(NetPeer peer, NetDataReader reader)
        {
            string error;
            NetMessage request = Wire.ReadRequest(reader, out error);
            if (request == null)
            {
                Log.Error("CVA {0}: {1}", peer, error);
                Wire.SendStatus(peer, Handshakes.SerializationException);
                return;
            }

            _sessions.Touch(peer);

            if (request.Queries.Count == 0)
            {
                Log.Info("CVA {0}: request from '{1}' without queries refused", peer, request.User);
                Wire.SendStatus(peer, Handshakes.NotSupportedException);
                return;
            }

            NetQuery first = request.Queries[0];
            if (!string.IsNullOrEmpty(first.Tag) && !IsDataOperation(first.OperationType))
                HandleNamed(peer, request, first);
            else
                HandleData(peer, request);
        }

        private static bool IsDataOperation(int operationType)
        {
            return operationType >= (int)Operations.Create && operationType <= (int)Operations.Delete;
        }

        private void HandleNamed(NetPeer peer, NetMessage request, NetQuery query)
        {
            switch (query.Tag)
            {
                case "Login":
                    Login(peer, request, query);
                    break;
                case "LoginCheck":
                case "ULC":
                    LoginCheck(peer, request);
                    break;
                case "ServerTime":
                    ServerTime(peer, request);
                    break;
                case "ConnectLicense":
                    ConnectLicense(peer, request, query);
                    break;
                default:
                    Log.Info("CVA {0}: named request '{1}' from '{2}' is not handled; refused", peer, query.Tag, request.User);
                    Wire.SendStatus(peer, Handshakes.NotSupportedException);
                    break;
            }
        }

        /// <summary>
        /// Compares the id and encrypted password the client sends with the stored user document,
        /// as strings; the password is never decoded. Success answers Name = the user's domain.
        /// </summary>
        private void Login(NetPeer peer, NetMessage request, NetQuery query)
        {
            BsonDocument parameters = query.BsonDocuments != null && query.BsonDocuments.Count > 0 ? query.BsonDocuments[0] : null;
            string userId = parameters == null ? null : UserAccounts.Text(parameters, "Id");
            string password = parameters == null ? null : UserAccounts.Text(parameters, "Password");
            if (string.IsNullOrEmpty(userId) || password == null)
            {
                Log.Info("CVA {0}: login without Id/Password refused", peer);
                Wire.SendStatus(peer, Handshakes.ArgumentNullException);
                return;
            }

            BsonDocument stored;
            try
            {
                stored = _users.Find(userId);
            }
            catch (MongoConnectionException e)
            {
                Log.Error("CVA {0}: login of '{1}': {2}", peer, userId, e.Message);
                Wire.SendStatus(peer, Handshakes.FailDatabaseConnection);
                return;
            }

            if (stored == null)
            {
                Log.Info("CVA {0}: login of unknown user '{1}' refused", peer, userId);
                Wire.SendStatus(peer, Handshakes.UnregisteredUser);
                return;
            }

            string storedPassword = UserAccounts.Text(stored, "Password");
            // An empty string is what the client sends for a password shorter than 5 characters.
            if (password.Length == 0 || !string.Equals(password, storedPassword, StringComparison.Ordinal))
            {
                Log.Info("CVA {0}: login of '{1}' refused: wrong password", peer, userId);
                Wire.SendStatus(peer, Handshakes.FailLogin);
                return;
            }

            NetPeer other = _sessions.FindPeer(userId);
            if (other != null && other != peer)
            {
                Log.Info("CVA {0}: login of '{1}' refused: already logged in on {2}", peer, userId, other);
                Wire.SendStatus(peer, Handshakes.DuplicatedLogin);
                return;
            }

            SzUser user = UserAccounts.ToSessionUser(stored);
            UserLogin login = _sessions.Open(peer, user);
            Log.Info("CVA {0}: '{1}' logged in (domain '{2}', session {3})", peer, userId, user.Domain, login.NetworkId);

            NetMessage reply = new NetMessage(userId);
            reply.Name = user.Domain ?? "";
            reply.Handshake = (int)Handshakes.Ok;
            Wire.SendMessage(peer, reply);
        }

        /// <summary>Ok when the user named in the request is logged in on any connection.</summary>
        private void LoginCheck(NetPeer peer, NetMessage request)
        {
            bool loggedIn = !string.IsNullOrEmpty(request.User) && _sessions.IsLoggedIn(request.User);
            Log.Info("CVA {0}: LoginCheck '{1}': {2}", peer, request.User, loggedIn ? "logged in" : "not logged in");
            Wire.SendStatus(peer, loggedIn ? Handshakes.Ok : Handshakes.Fail);
        }

        private void ServerTime(NetPeer peer, NetMessage request)
        {
            NetMessage reply = new NetMessage(request.User);
            reply.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            Wire.SendMessage(peer, reply);
        }

        /// <summary>
        /// The licence seat request. This stand-in has no licence to give: it always refuses,
        /// whatever is stored in the license database.
        /// </summary>
        private void ConnectLicense(NetPeer peer, NetMessage request, NetQuery query)
        {
            string app = null;
            if (query.BsonDocuments != null && query.BsonDocuments.Count > 0)
                app = UserAccounts.Text(query.BsonDocuments[0], "App");
            Log.Info("CVA {0}: ConnectLicense of '{1}' for '{2}' refused (this stand-in grants no licence)", peer, app, request.User);
            Wire.SendStatus(peer, Handshakes.Fail);
        }

        private void HandleData(NetPeer peer, NetMessage request)
        {
            NetMessage reply = new NetMessage(request.User);
            for (int i = 0; i < request.Queries.Count; i++)
            {
                NetQuery query = request.Queries[i];
                NetQuery result = new NetQuery(query);
                result.Tag = query.Tag ?? string.Empty;
                List<BsonDocument> documents = query.BsonDocuments ?? new List<BsonDocument>();
                string what = string.Format(CultureInfo.InvariantCulture, "{0} {1}/{2}", (Operations)query.OperationType, query.DBName, query.CollectionName);

                try
                {
                    switch ((Operations)query.OperationType)
                    {
                        case Operations.Create:
                            _store.Insert(query.DBName, query.CollectionName, documents);
                            Log.Info("CVA {0}: {1}: {2} inserted", peer, what, documents.Count);
                            break;
                        case Operations.Read:
                            result.BsonDocuments.AddRange(_store.Find(query.DBName, query.CollectionName, query.MongoQuery, query.MongoFields));
                            Log.Info("CVA {0}: {1} {2}: {3} found", peer, what, Describe(query.MongoQuery), result.BsonDocuments.Count);
                            break;
                        case Operations.Save:
                            _store.Save(query.DBName, query.CollectionName, documents);
                            Log.Info("CVA {0}: {1}: {2} saved", peer, what, documents.Count);
                            break;
                        case Operations.Update:
                            _store.Update(query.DBName, query.CollectionName, query.MongoQuery, query.MongoUpdate);
                            Log.Info("CVA {0}: {1} {2}", peer, what, Describe(query.MongoQuery));
                            break;
                        case Operations.Delete:
                            _store.Delete(query.DBName, query.CollectionName, query.MongoQuery);
                            Log.Info("CVA {0}: {1} {2}", peer, what, Describe(query.MongoQuery));
                            break;
                        default:
                            Log.Info("CVA {0}: query {1} of '{2}': operation {3} is not handled; refused", peer, i, request.User, what);
                            Wire.SendStatus(peer, Handshakes.NotSupportedException);
                            return;
                    }
                }
                catch (MongoConnectionException e)
                {
                    Log.Error("CVA {0}: query {1} ({2}) failed: {3}", peer, i, what, e.Message);
                    Wire.SendStatus(peer, Handshakes.FailDatabaseConnection);
                    return;
                }
                catch (ArgumentNullException e)
                {
                    Log.Error("CVA {0}: query {1} ({2}) refused: {3}", peer, i, what, e.Message);
                    Wire.SendStatus(peer, Handshakes.ArgumentNullException);
                    return;
                }
                catch (Exception e)
                {
                    Log.Error("CVA {0}: query {1} ({2}) failed: {3}: {4}", peer, i, what, e.GetType().Name, e.Message);
                    Wire.SendStatus(peer, Handshakes.FailDatabaseQuery);
                    return;
                }

                reply.Queries.Add(result);
            }
            Wire.SendMessage(peer, reply);
        }

        /// <summary>The query for the log, with any Password value hidden.</summary>
        private static string Describe(BsonDocument query)
        {
            return query == null ? "(all)" : Mask(query.DeepClone()).ToString();
        }

        private static BsonValue Mask(BsonValue value)
        {
            if (value.IsBsonDocument)
            {
                BsonDocument document = value.AsBsonDocument;
                foreach (BsonElement element in new List<BsonElement>(document.Elements))
                {
                    if (element.Name == "Password")
                        document[element.Name] = "***";
                    else
                        Mask(element.Value);
                }
            }
            else if (value.IsBsonArray)
            {
                foreach (BsonValue item in value.AsBsonArray)
                    Mask(item);
            }
            return value;
        }
    }
}
