// Stand-in for MiniJSON: a script imports the namespace without using it.
namespace MiniJSON { internal static class Namespace { } }
