// Stand-in for the legacy MongoDB C# driver (not the real library): field projections
// (inclusion or exclusion, dotted paths) applied to found documents, written from the calls this
// project makes.
using System;
using System.Collections.Generic;
using MongoDB.Bson;

namespace MongoDB.Driver
{
    /// <summary>
    /// Applies a fields document such as { a: 1, b: 1 } (keep a, b and _id) or { a: 0 } (drop a).
    /// </summary>
    internal static class DocumentProjector
    {
        internal static BsonDocument Project(BsonDocument document, BsonDocument fields)
        {
            if (fields == null || fields.ElementCount == 0)
                return document;

            bool includeId = true;
            bool idGiven = false;
            bool? includeMode = null;
            var tree = new PathNode();
            foreach (BsonElement element in fields)
            {
                // Projection operators such as $slice and $elemMatch throw here, while the server
                // applies them.
                if (element.Name.StartsWith("$", StringComparison.Ordinal) || element.Value.IsBsonDocument)
                    throw new NotSupportedException("Projection " + element.Name + " is not supported.");
                bool include = IsTrue(element.Value);
                if (element.Name == "_id")
                {
                    includeId = include;
                    idGiven = true;
                    continue;
                }
                if (includeMode.HasValue && includeMode.Value != include)
                    throw new NotSupportedException("A projection cannot mix inclusion and exclusion.");
                includeMode = include;
                tree.Add(element.Name.Split('.'), 0);
            }

            // { _id: 1 } alone keeps only the _id.
            if (!includeMode.HasValue)
                includeMode = idGiven && includeId;

            BsonDocument result;
            if (includeMode.Value)
            {
                result = Include(document, tree);
                BsonValue id;
                if (includeId && document.TryGetValue("_id", out id))
                    result.InsertAt(0, new BsonElement("_id", id));
            }
            else
            {
                result = Exclude(document, tree);
                if (!includeId)
                    result.Remove("_id");
            }
            return result;
        }

        private static bool IsTrue(BsonValue value)
        {
            if (value.IsBoolean)
                return value.AsBoolean;
            if (value.IsNumeric)
                return value.ToDouble() != 0;
            return true;
        }

        private static BsonDocument Include(BsonDocument source, PathNode node)
        {
            var result = new BsonDocument();
            foreach (BsonElement element in source)
            {
                if (element.Name == "_id")
                    continue;
                PathNode child;
                if (!node.Children.TryGetValue(element.Name, out child))
                    continue;
                if (child.IsLeaf)
                    result.Add(element.Name, element.Value);
                else if (element.Value.IsBsonDocument)
                    result.Add(element.Name, Include(element.Value.AsBsonDocument, child));
                else if (element.Value.IsBsonArray)
                    result.Add(element.Name, IncludeInArray(element.Value.AsBsonArray, child));
            }
            return result;
        }

        private static BsonArray IncludeInArray(BsonArray source, PathNode node)
        {
            var result = new BsonArray();
            foreach (BsonValue item in source)
            {
                if (item.IsBsonDocument)
                    result.Add(Include(item.AsBsonDocument, node));
                else if (item.IsBsonArray)
                    result.Add(IncludeInArray(item.AsBsonArray, node));
            }
            return result;
        }

        private static BsonDocument Exclude(BsonDocument source, PathNode node)
        {
            var result = new BsonDocument();
            foreach (BsonElement element in source)
            {
                PathNode child;
                if (!node.Children.TryGetValue(element.Name, out child))
                    result.Add(element.Name, element.Value);
                else if (child.IsLeaf)
                    continue;
                else if (element.Value.IsBsonDocument)
                    result.Add(element.Name, Exclude(element.Value.AsBsonDocument, child));
                else if (element.Value.IsBsonArray)
                    result.Add(element.Name, ExcludeInArray(element.Value.AsBsonArray, child));
                else
                    result.Add(element.Name, element.Value);
            }
            return result;
        }

        private static BsonArray ExcludeInArray(BsonArray source, PathNode node)
        {
            var result = new BsonArray();
            foreach (BsonValue item in source)
            {
                if (item.IsBsonDocument)
                    result.Add(Exclude(item.AsBsonDocument, node));
                else if (item.IsBsonArray)
                    result.Add(ExcludeInArray(item.AsBsonArray, node));
                else
                    result.Add(item);
            }
            return result;
        }

        private sealed class PathNode
        {
            internal readonly Dictionary<string, PathNode> Children = new Dictionary<string, PathNode>();
            internal bool IsLeaf;

            internal void Add(string[] parts, int index)
            {
                if (IsLeaf)
                    return;
                if (index == parts.Length)
                {
                    IsLeaf = true;
                    Children.Clear();
                    return;
                }
                PathNode child;
                if (!Children.TryGetValue(parts[index], out child))
                {
                    child = new PathNode();
                    Children.Add(parts[index], child);
                }
                child.Add(parts, index + 1);
            }
        }
    }
}
