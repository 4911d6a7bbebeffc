// Namespaces that Servo imports while using no type from them. A namespace reaches another
// assembly only through a type, hence one internal marker class in each.
namespace Utility.ServoDataStructure.CanOpen
{
    internal static class NamespaceMarker
    {
    }
}

namespace Utility.ServoDataStructure.DynamicSocketsData
{
    internal static class NamespaceMarker
    {
    }
}
