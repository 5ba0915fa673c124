// Stand-in for the UnityEngine.Analytics and UnityEngine.Serialization namespaces, which scripts import but use nothing from.
namespace UnityEngine.Analytics { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Serialization { internal static class NamespacePlaceholder { } }
