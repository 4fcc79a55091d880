// Stand-in for the legacy MongoDB C# driver (not the real library): AsQueryable() over a
// collection; LINQ operators run in memory over the documents read when the query executes,
// written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MongoDB.Driver.Linq
{
    public static class LinqExtensionMethods
    {
        /// <summary>
        /// A queryable over the collection. Each execution (enumeration, First, Count, ...)
        /// reads the collection again, so it sees the current contents.
        /// </summary>
        public static IQueryable<T> AsQueryable<T>(this MongoCollection<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");
            return new CollectionQueryProvider<T>(collection).Root;
        }
    }

    /// <summary>
    /// Runs LINQ expressions by swapping the root queryable for the collection's current
    /// documents and handing the expression to LINQ to Objects.
    /// </summary>
    internal sealed class CollectionQueryProvider<TRoot> : IQueryProvider
    {
        private readonly MongoCollection<TRoot> _collection;

        internal CollectionQueryProvider(MongoCollection<TRoot> collection)
        {
            _collection = collection;
            Root = new CollectionQueryable<TRoot>(this, null);
        }

        internal CollectionQueryable<TRoot> Root { get; private set; }

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression)
        {
            return new CollectionQueryable<TElement>(this, expression);
        }

        public IQueryable CreateQuery(Expression expression)
        {
            Type elementType = ElementTypeOf(expression.Type);
            Type queryableType = typeof(CollectionQueryable<>).MakeGenericType(elementType);
            return (IQueryable)Activator.CreateInstance(queryableType,
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                null, new object[] { this, expression }, null);
        }

        public TResult Execute<TResult>(Expression expression)
        {
            Expression body = Rewrite(expression);
            if (body.Type != typeof(TResult))
                body = Expression.Convert(body, typeof(TResult));
            return Expression.Lambda<Func<TResult>>(body).Compile()();
        }

        public object Execute(Expression expression)
        {
            Expression body = Rewrite(expression);
            return Expression.Lambda(body).Compile().DynamicInvoke();
        }

        private Expression Rewrite(Expression expression)
        {
            // Each execution reads every document of the collection into a list and runs the whole
            // expression over it with LINQ to Objects. The legacy driver differs: it translates
            // the expression into a server-side query and throws for operators it cannot
            // translate. So a Where, OrderBy or Take here filters in memory, and expressions the
            // driver would reject still run.
            IQueryable<TRoot> documents = _collection.FindAll().ToList().AsQueryable();
            return new RootReplacer(Root, Expression.Constant(documents, typeof(IQueryable<TRoot>))).Visit(expression);
        }

        private static Type ElementTypeOf(Type sequenceType)
        {
            foreach (Type candidate in new[] { sequenceType }.Concat(sequenceType.GetInterfaces()))
            {
                if (candidate.IsGenericType && candidate.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                    return candidate.GetGenericArguments()[0];
            }
            throw new ArgumentException("Not a sequence type: " + sequenceType);
        }

        private sealed class RootReplacer : ExpressionVisitor
        {
            private readonly object _root;
            private readonly Expression _replacement;

            internal RootReplacer(object root, Expression replacement)
            {
                _root = root;
                _replacement = replacement;
            }

            protected override Expression VisitConstant(ConstantExpression node)
            {
                return ReferenceEquals(node.Value, _root) ? _replacement : node;
            }
        }
    }

    internal sealed class CollectionQueryable<T> : IOrderedQueryable<T>
    {
        private readonly IQueryProvider _provider;
        private readonly Expression _expression;

        internal CollectionQueryable(IQueryProvider provider, Expression expression)
        {
            _provider = provider;
            _expression = expression ?? Expression.Constant(this, typeof(IQueryable<T>));
        }

        public Type ElementType
        {
            get { return typeof(T); }
        }

        public Expression Expression
        {
            get { return _expression; }
        }

        public IQueryProvider Provider
        {
            get { return _provider; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _provider.Execute<IEnumerable<T>>(_expression).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
