// Stand-in for the legacy MongoDB C# driver (not the real library): update documents ($set on
// top-level or dotted fields, or whole-document replacement) applied to stored documents, written
// from the calls this project makes.
using System;
using MongoDB.Bson;

namespace MongoDB.Driver
{
    internal static class DocumentUpdater
    {
        /// <summary>
        /// Returns the updated copy of the document; the _id never changes.
        /// </summary>
        internal static BsonDocument Apply(BsonDocument document, BsonDocument update)
        {
            if (update == null)
                throw new ArgumentNullException("update");

            BsonValue id = document["_id"];
            bool hasOperators = update.ElementCount > 0 && update.GetElement(0).Name.StartsWith("$", StringComparison.Ordinal);
            if (!hasOperators)
            {
                var replacement = new BsonDocument();
                replacement.Add("_id", id);
                foreach (BsonElement element in update)
                {
                    if (element.Name.StartsWith("$", StringComparison.Ordinal))
                        throw new NotSupportedException("An update cannot mix operators and fields.");
                    if (element.Name == "_id")
                    {
                        if (!BsonValueComparer.ValuesEqual(element.Value, id))
                            throw new InvalidOperationException("The _id of a document cannot be changed.");
                        continue;
                    }
                    replacement.Add(element.Name, element.Value);
                }
                return replacement;
            }

            BsonDocument result = document.DeepClone().AsBsonDocument;
            foreach (BsonElement op in update)
            {
                switch (op.Name)
                {
                    case "$set":
                        foreach (BsonElement field in op.Value.AsBsonDocument)
                        {
                            if (field.Name == "_id" && !BsonValueComparer.ValuesEqual(field.Value, id))
                                throw new InvalidOperationException("The _id of a document cannot be changed.");
                            SetPath(result, field.Name.Split('.'), field.Value);
                        }
                        break;
                    default:
                        // Only $set is applied. $inc, $unset, $push and the other update operators
                        // the server supports throw NotSupportedException here.
                        throw new NotSupportedException("Update operator " + op.Name + " is not supported.");
                }
            }
            return result;
        }

        private static void SetPath(BsonDocument document, string[] parts, BsonValue value)
        {
            BsonValue current = document;
            for (int i = 0; i < parts.Length; i++)
            {
                bool last = i == parts.Length - 1;
                string part = parts[i];
                if (current.IsBsonDocument)
                {
                    BsonDocument container = current.AsBsonDocument;
                    if (last)
                    {
                        container[part] = value;
                        return;
                    }
                    BsonValue next;
                    // A missing field becomes an empty document, as on the server. A null field is
                    // also replaced here, whereas the server refuses to create a field inside a
                    // null value.
                    if (!container.TryGetValue(part, out next) || next.IsBsonNull)
                    {
                        next = new BsonDocument();
                        container[part] = next;
                    }
                    current = next;
                }
                else if (current.IsBsonArray)
                {
                    BsonArray array = current.AsBsonArray;
                    int position;
                    if (!int.TryParse(part, out position) || position < 0)
                        throw new InvalidOperationException("Cannot set field " + string.Join(".", parts) + ": " + part + " is not an array index.");
                    while (array.Count <= position)
                        array.Add(BsonNull.Value);
                    if (last)
                    {
                        array[position] = value;
                        return;
                    }
                    if (array[position].IsBsonNull)
                        array[position] = new BsonDocument();
                    current = array[position];
                }
                else
                {
                    throw new InvalidOperationException("Cannot set field " + string.Join(".", parts) + " inside a " + current.BsonType + " value.");
                }
            }
        }
    }
}
