/*
 * Configuration holding a set of option strings, stored as dictionary keys with placeholder 0
 * values. Options is private, so AddOption and RmvOption are the only ways in; they return false
 * on a duplicate or a missing option instead of throwing. A null option makes
 * Dictionary.ContainsKey throw ArgumentNullException.
 */
using CircuitDesignPackage.Document;
using MongoRepository;
using MsgPack.Serialization;
using System.Collections.Generic;

namespace CircuitDesignPackage.Foundation
{
    public class Configuration : ICircuitEntity
    {
        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public string Description { get; set; }

        [MessagePackMember(3)]
        private Dictionary<string, int> Options { get; set; }

        public Configuration()
        {
            Id = Generator.NewId();
            Description = string.Empty;
            Options = new Dictionary<string, int>();
        }

        public bool AddOption(string option)
        {
            if (Options.ContainsKey(option))
                return false;

            Options.Add(option, 0);
            return true;
        }

        public bool RmvOption(string option)
        {
            if (!Options.ContainsKey(option))
                return false;

            Options.Remove(option);
            return true;
        }
    }
}
