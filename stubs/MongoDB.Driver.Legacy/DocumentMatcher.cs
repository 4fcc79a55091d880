// Stand-in for the legacy MongoDB C# driver (not the real library): evaluation of query
// documents (equality, $in, $and, $or) against stored documents, written from the calls this
// project makes.
using System;
using System.Collections.Generic;
using MongoDB.Bson;

namespace MongoDB.Driver
{
    /// <summary>
    /// Decides whether a document matches a query document built by the Query builders or
    /// received as a QueryDocument.
    /// </summary>
    internal static class DocumentMatcher
    {
        internal static bool Matches(BsonDocument document, BsonDocument query)
        {
            if (query == null)
                return true;

            foreach (BsonElement element in query)
            {
                switch (element.Name)
                {
                    // In this stub an empty $and array matches every document and an empty $or
                    // array matches none. The MongoDB server rejects an empty $and or $or array as
                    // an error.
                    case "$and":
                        foreach (BsonValue part in element.Value.AsBsonArray)
                        {
                            if (!Matches(document, part.AsBsonDocument))
                                return false;
                        }
                        break;
                    case "$or":
                        {
                            bool any = false;
                            foreach (BsonValue part in element.Value.AsBsonArray)
                            {
                                if (Matches(document, part.AsBsonDocument))
                                {
                                    any = true;
                                    break;
                                }
                            }
                            if (!any)
                                return false;
                        }
                        break;
                    default:
                        // Top-level operators other than $and and $or, such as $nor, throw here,
                        // though the server evaluates them.
                        if (element.Name.StartsWith("$", StringComparison.Ordinal))
                            throw new NotSupportedException("Query operator " + element.Name + " is not supported.");
                        if (!MatchesField(document, element.Name, element.Value))
                            return false;
                        break;
                }
            }
            return true;
        }

        private static bool MatchesField(BsonDocument document, string path, BsonValue condition)
        {
            List<BsonValue> values = ValuesAt(document, path);

            BsonDocument operators = condition as BsonDocument;
            if (operators != null && operators.ElementCount > 0 && operators.GetElement(0).Name.StartsWith("$", StringComparison.Ordinal))
            {
                foreach (BsonElement op in operators)
                {
                    switch (op.Name)
                    {
                        case "$in":
                            {
                                bool any = false;
                                foreach (BsonValue candidate in op.Value.AsBsonArray)
                                {
                                    if (EqualsAny(values, candidate))
                                    {
                                        any = true;
                                        break;
                                    }
                                }
                                if (!any)
                                    return false;
                            }
                            break;
                        default:
                            // Any field operator other than $in, such as $gt, $ne, $exists or
                            // $regex, throws NotSupportedException in this stub, while the server
                            // supports them.
                            throw new NotSupportedException("Query operator " + op.Name + " is not supported.");
                    }
                }
                return true;
            }

            return EqualsAny(values, condition);
        }

        private static bool EqualsAny(List<BsonValue> values, BsonValue target)
        {
            // A null in the query also matches a missing field.
            if (target.IsBsonNull && values.Count == 0)
                return true;
            foreach (BsonValue value in values)
            {
                if (BsonValueComparer.ValuesEqual(value, target))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Every value found at a dotted path. Arrays on the way are searched element by element,
        /// and an array found at the end counts both as a whole and by its elements.
        /// </summary>
        internal static List<BsonValue> ValuesAt(BsonDocument document, string path)
        {
            var result = new List<BsonValue>();
            Collect(document, path.Split('.'), 0, result);
            return result;
        }

        private static void Collect(BsonValue current, string[] parts, int index, List<BsonValue> result)
        {
            if (index == parts.Length)
            {
                result.Add(current);
                if (current.IsBsonArray)
                    result.AddRange(current.AsBsonArray);
                return;
            }

            if (current.IsBsonDocument)
            {
                BsonValue next;
                if (current.AsBsonDocument.TryGetValue(parts[index], out next))
                    Collect(next, parts, index + 1, result);
            }
            else if (current.IsBsonArray)
            {
                BsonArray array = current.AsBsonArray;
                int position;
                if (int.TryParse(parts[index], out position))
                {
                    if (position >= 0 && position < array.Count)
                        Collect(array[position], parts, index + 1, result);
                }
                else
                {
                    foreach (BsonValue item in array)
                    {
                        if (item.IsBsonDocument)
                            Collect(item, parts, index, result);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Value equality as the server sees it: numbers of any BSON type compare by value, documents
    /// and arrays compare element by element.
    /// </summary>
    internal static class BsonValueComparer
    {
        internal static bool ValuesEqual(BsonValue a, BsonValue b)
        {
            if (a == null || b == null)
                return ReferenceEquals(a, b);
            if (a.IsNumeric && b.IsNumeric)
                return a.ToDouble() == b.ToDouble();
            if (a.IsBsonDocument && b.IsBsonDocument)
            {
                BsonDocument x = a.AsBsonDocument;
                BsonDocument y = b.AsBsonDocument;
                if (x.ElementCount != y.ElementCount)
                    return false;
                for (int i = 0; i < x.ElementCount; i++)
                {
                    BsonElement ex = x.GetElement(i);
                    BsonElement ey = y.GetElement(i);
                    if (ex.Name != ey.Name || !ValuesEqual(ex.Value, ey.Value))
                        return false;
                }
                return true;
            }
            if (a.IsBsonArray && b.IsBsonArray)
            {
                BsonArray x = a.AsBsonArray;
                BsonArray y = b.AsBsonArray;
                if (x.Count != y.Count)
                    return false;
                for (int i = 0; i < x.Count; i++)
                {
                    if (!ValuesEqual(x[i], y[i]))
                        return false;
                }
                return true;
            }
            return a.Equals(b);
        }
    }
}
