/// <summary>
/// An upgrade tile of the burger kitchen (UpgradeManage.productUpgrade): the generic tile,
/// DragUpgradeControl, whose level is kept under its KeyUpgrade and whose ranks are rows of the
/// screen's table. DragProductUpgrade5 and DragProductUpgrade6 are the seafood and pizza tiles.
/// </summary>
public class DragProductUpgrade : DragUpgradeControl
{
}
