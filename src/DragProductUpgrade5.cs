/// <summary>An upgrade tile of the seafood kitchen (UpgradeManage.productUpgrade5).</summary>
public class DragProductUpgrade5 : DragProductUpgrade
{
}
