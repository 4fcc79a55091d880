// Stand-in for MsgPack.Cli (not the real library): MessagePackMemberAttribute, written from the calls this project makes.
using System;

namespace MsgPack.Serialization
{
    /// <summary>
    /// Marks a property or field to be serialized. Id is its index in the array form; in the
    /// map form the member name is the key. When a type marks any member, only marked members
    /// are serialized.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class MessagePackMemberAttribute : Attribute
    {
        public MessagePackMemberAttribute(int id)
        {
            if (id < 0)
                throw new ArgumentOutOfRangeException("id");
            Id = id;
        }

        public int Id { get; private set; }
    }
}
