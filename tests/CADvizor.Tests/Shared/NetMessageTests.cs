/*
 * Builds a middleware request carrying one Mongo read, turns it into BSON and back, and checks
 * which parts come through. It then runs the received query against a local store to see that it
 * selects the right documents.
 */
using System;
using System.IO;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoRepository;
using NetDataAccess;
using Xunit;

namespace CADvizor.Tests.Shared
{
    // The middleware messages: a request is built, sent as BSON, read back and applied to the store.
    public class NetMessageTests
    {
        private static NetMessage Request()
        {
            var msg = new NetMessage("kim") { Name = "auth" };
            // The message and its query both name the auth database; the query reads the SzUser
            // collection.
            var q = new NetQuery(Operations.Read, "auth", "SzUser");
            // The filter matches users in the default domain whose role is Admin or SuperAdmin,
            // and the field list returns only their ids.
            q.SetMongoQuery(Query.And(Query.EQ("Domain", "default"),
                Query.In("Role", new BsonValue[] { "Admin", "SuperAdmin" })));
            q.SetMongoFields(Fields.Include("_id"));
            msg.Queries.Add(q);
            return msg;
        }

        [Fact]
        public void MessageRoundTripsThroughBson()
        {
            var sent = Request();
            var got = BsonSerializer.Deserialize<NetMessage>(sent.ToBson());

            Assert.Equal("kim", got.User);
            // The request never set a handshake, so the round trip shows the default Ok.
            Assert.Equal((int)Handshakes.Ok, got.Handshake);
            var q = Assert.Single(got.Queries);
            Assert.Equal(Operations.Read, (Operations)q.OperationType);
            Assert.Equal("SzUser", q.CollectionName);
            // The filter and field documents compare equal as BSON after the trip.
            Assert.Equal(sent.Queries[0].MongoQuery, q.MongoQuery);
            Assert.Equal(sent.Queries[0].MongoFields, q.MongoFields);

            // Copying a query keeps where it goes, not what it asks.
            var copy = new NetQuery(q);
            Assert.Equal("auth", copy.DBName);
            Assert.Null(copy.MongoQuery);
        }

        [Fact]
        public void ReceivedQuerySelectsTheStoredUsers()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The variable points at a fresh temp folder for this test; the finally puts the old
            // value back and deletes the folder.
            var old = Environment.GetEnvironmentVariable("CADVIZOR_MONGO_DATA");
            Environment.SetEnvironmentVariable("CADVIZOR_MONGO_DATA", dir);
            try
            {
                var users = new MongoRepository<SzUser>("mongodb://localhost:27017/auth");
                users.Add(new SzUser { Id = "kim", Domain = "default", Role = "Admin" });
                users.Add(new SzUser { Id = "lee", Domain = "default", Role = "User" });
                users.Add(new SzUser { Id = "park", Domain = "other", Role = "SuperAdmin" });

                // The query is taken from a message that has itself been through BSON, as a
                // receiver would get it.
                var q = BsonSerializer.Deserialize<NetMessage>(Request().ToBson()).Queries[0];
                var found = new MongoClient("mongodb://localhost:27017").GetServer().GetDatabase(q.DBName)
                    .GetCollection<SzUser>(q.CollectionName).Find(new QueryDocument(q.MongoQuery)).ToList();

                // Of the three users only the Admin in the default domain matches. The User role
                // fails the role list, and the SuperAdmin is in another domain.
                Assert.Equal(new[] { "kim" }, found.Select(u => u.Id));
            }
            finally
            {
                Environment.SetEnvironmentVariable("CADVIZOR_MONGO_DATA", old);
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }
    }
}
