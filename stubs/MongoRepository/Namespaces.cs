// Stand-in for MongoRepository (not the real library): the namespaces MongoRepository.Document,
// MongoRepository.Defaults and MongoRepository.Net40.Lorlevel, which callers import with using
// lines but take no types from. A namespace exists only through a type, so each holds one
// internal marker class.
namespace MongoRepository.Document
{
    internal static class NamespaceMarker
    {
    }
}

namespace MongoRepository.Defaults
{
    internal static class NamespaceMarker
    {
    }
}

namespace MongoRepository.Net40.Lorlevel
{
    internal static class NamespaceMarker
    {
    }
}
