// Stand-in for the Orthello 2D framework (namespace OT): a script imports it without using it.
namespace OT { internal static class Namespace { } }
