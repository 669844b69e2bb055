/// <summary>An upgrade tile of the pizza kitchen (UpgradeManage.productUpgrade6).</summary>
public class DragProductUpgrade6 : DragProductUpgrade
{
}
