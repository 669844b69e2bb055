// Stand-in for the EasyMobile SDK (ads and native services): no ad is ever ready.
namespace EasyMobile { internal static class Namespace { } }
