// Stand-in for the legacy MongoDB C# driver (not the real library): the Query, Fields and
// Update<T> builders, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using MongoDB.Bson;
using MongoDB.Bson.IO;
using MongoDB.Bson.Serialization;

namespace MongoDB.Driver.Builders
{
    public static class Query
    {
        /// <summary>
        /// The empty query, which matches every document (null, as in the driver).
        /// </summary>
        public static IMongoQuery Null
        {
            get { return null; }
        }

        /// <summary>
        /// { name: value }; on an array field it also matches arrays that contain value.
        /// </summary>
        public static IMongoQuery EQ(string name, BsonValue value)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            return new QueryDocument(new BsonDocument(name, value ?? BsonNull.Value));
        }

        /// <summary>
        /// { name: { $in: [values] } }; an empty list matches nothing.
        /// </summary>
        public static IMongoQuery In(string name, IEnumerable<BsonValue> values)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            if (values == null)
                throw new ArgumentNullException("values");
            return new QueryDocument(new BsonDocument(name, new BsonDocument("$in", new BsonArray(values))));
        }

        /// <summary>
        /// { $and: [queries] }; null queries (Query.Null) are left out.
        /// </summary>
        public static IMongoQuery And(params IMongoQuery[] queries)
        {
            return new QueryDocument(new BsonDocument("$and", ToArray(queries)));
        }

        /// <summary>
        /// { $or: [queries] }; a null query (Query.Null) matches everything, so the result does too.
        /// </summary>
        public static IMongoQuery Or(params IMongoQuery[] queries)
        {
            if (queries == null)
                throw new ArgumentNullException("queries");
            foreach (IMongoQuery query in queries)
            {
                if (query == null)
                    return null;
            }
            return new QueryDocument(new BsonDocument("$or", ToArray(queries)));
        }

        private static BsonArray ToArray(IMongoQuery[] queries)
        {
            if (queries == null)
                throw new ArgumentNullException("queries");
            var array = new BsonArray();
            foreach (IMongoQuery query in queries)
            {
                if (query != null)
                    array.Add(query.ToBsonDocument());
            }
            return array;
        }
    }

    public static class Fields
    {
        /// <summary>
        /// { name1: 1, name2: 1, ... }; _id is returned too unless excluded.
        /// </summary>
        public static IMongoFields Include(params string[] names)
        {
            if (names == null)
                throw new ArgumentNullException("names");
            var document = new BsonDocument();
            foreach (string name in names)
                document[name] = 1;
            return new FieldsDocument(document);
        }
    }

    public static class Update<TDocument>
    {
        /// <summary>
        /// { $set: { element: value } }, where element is the BSON element name of the member
        /// and value is serialised with the member's serializer.
        /// </summary>
        public static IMongoUpdate Set<TMember>(Expression<Func<TDocument, TMember>> memberExpression, TMember value)
        {
            if (memberExpression == null)
                throw new ArgumentNullException("memberExpression");

            var names = new List<string>();
            BsonMemberMap memberMap = null;
            Expression body = memberExpression.Body;
            while (body.NodeType == ExpressionType.Convert || body.NodeType == ExpressionType.ConvertChecked)
                body = ((UnaryExpression)body).Operand;

            var chain = new Stack<MemberExpression>();
            while (body is MemberExpression)
            {
                var member = (MemberExpression)body;
                chain.Push(member);
                body = member.Expression;
                while (body != null && (body.NodeType == ExpressionType.Convert || body.NodeType == ExpressionType.ConvertChecked))
                    body = ((UnaryExpression)body).Operand;
            }
            if (chain.Count == 0 || !(body is ParameterExpression))
                throw new ArgumentException("The expression must name a member of " + typeof(TDocument).Name + ".", "memberExpression");

            foreach (MemberExpression member in chain)
            {
                BsonClassMap classMap = BsonClassMap.LookupClassMap(member.Expression.Type);
                memberMap = FindMemberMap(classMap, member.Member);
                if (memberMap == null)
                    throw new ArgumentException("Member " + member.Member.Name + " is not serialised.", "memberExpression");
                names.Add(memberMap.ElementName);
            }

            BsonValue serialized = SerializeValue(memberMap.GetSerializer(), value);
            return new UpdateDocument(new BsonDocument("$set", new BsonDocument(string.Join(".", names), serialized)));
        }

        private static BsonMemberMap FindMemberMap(BsonClassMap classMap, MemberInfo member)
        {
            for (BsonClassMap map = classMap; map != null; map = map.BaseClassMap)
            {
                foreach (BsonMemberMap memberMap in map.DeclaredMemberMaps)
                {
                    if (memberMap.MemberName == member.Name)
                        return memberMap;
                }
            }
            return null;
        }

        private static BsonValue SerializeValue(IBsonSerializer serializer, object value)
        {
            var document = new BsonDocument();
            using (var writer = new BsonDocumentWriter(document))
            {
                BsonSerializationContext context = BsonSerializationContext.CreateRoot(writer);
                writer.WriteStartDocument();
                writer.WriteName("v");
                serializer.Serialize(context, value);
                writer.WriteEndDocument();
            }
            return document["v"];
        }
    }
}
