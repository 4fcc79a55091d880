/*
 * Stores one symbol as a repository entity whose Id is the symbol name, with a type and a content
 * string filled in together by the constructor.
 */
using MongoRepository;
using System;

namespace WiringSystem.Presentor.Management
{
    public class CommonSymbol : IEntity
    {
        public CommonSymbol(string symbolName, string type, string content)
        {
            // Id is the name itself, so symbols that share a name share an Id.
            this.Id = symbolName;
            this.Type = type;
            this.Content = content;
        }

        #region Properties

        public string Id
        {
            get;
            set;
        }

        public string Type
        {
            get;
            set;
        }

        public string Content
        {
            get;
            set;
        }

        #endregion
    }
}
