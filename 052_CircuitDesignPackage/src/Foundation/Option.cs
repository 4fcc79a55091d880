/*
 * Option record whose Id is the option's name when built from one. Equals compares Id,
 * Description, Obsolute and Variant, while GetHashCode uses Id alone; options that are equal
 * always have equal Ids and so equal hashes. Compare orders options by Id and has the shape of a
 * Comparison<Option>, so it can be passed to List.Sort.
 */
using CircuitDesignPackage.Document;
using MongoRepository;
using MsgPack.Serialization;
using System;

namespace CircuitDesignPackage.Foundation
{
    public class Option : ICircuitEntity
    {
        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public string Description { get; set; }

        [MessagePackMember(3)]
        public bool Obsolute { get; set; }

        [MessagePackMember(4)]
        public bool Variant { get; set; }

        public Option(string name, string description)
        {
            // The name becomes the Id, so two options with the same name share one Id.
            Id = name;
            Description = description;
            Obsolute = false;
            Variant = false;
        }

        public Option(Option o)
        {
            Id = o.Id;
            Description = o.Description;
            Obsolute = o.Obsolute;
            Variant = o.Variant;
        }

        public Option()
        {
            Id = Generator.NewId();
            Description = string.Empty;
            Obsolute = false;
            Variant = false;
        }

        public override int GetHashCode()
        {
            // A null Id hashes to 0.
            return Id == null ? 0 : Id.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var o = obj as Option;
            if (o == null) return false;

            if (!Id.Equals(o.Id)) return false;
            if (!Description.Equals(o.Description)) return false;
            if (!Obsolute.Equals(o.Obsolute)) return false;
            if (!Variant.Equals(o.Variant)) return false;

            return true;
        }

        public static int Compare(Option o1, Option o2)
        { 
            // String.CompareTo is culture-sensitive, so the order follows the current culture
            // rather than raw character codes.
            return o1.Id.CompareTo(o2.Id);
        }

    }
}
