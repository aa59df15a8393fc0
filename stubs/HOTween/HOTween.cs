// Stand-in for HOTween: Global.cs names its namespaces in using lines only.
namespace Holoville.HOTween { public static class HOTween { } }
namespace Holoville.HOTween.Core { public class TweenDelegate { } }
