// Stand-in for BansheeGz BGCurve: the namespace that TimeCooking imports (it uses none of it).
namespace BansheeGz.BGSpline.Curve
{
    public class BGCurve : UnityEngine.MonoBehaviour { }
}
