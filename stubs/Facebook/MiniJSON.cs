// Stand-in for the Facebook SDK's MiniJSON (Facebook.MiniJSON): only imported by the scripts so far.
namespace Facebook.MiniJSON { internal static class Namespace { } }
