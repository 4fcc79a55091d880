// Stand-in for MsgPack.Cli (not the real library): placeholder types so that the namespaces the project names in using directives exist; no type of them is used.
namespace MsgPack.Serialization.CollectionSerializers
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace MsgPack.Serialization.ReflectionSerializers
{
    internal static class NamespacePlaceholder
    {
    }
}
