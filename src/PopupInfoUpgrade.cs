using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The info popup of the upgrade screen (UpgradeManage.PopupInfo): a locked tile opens it with its
/// item name as the title.
/// </summary>
public class PopupInfoUpgrade : MonoBehaviour
{
    public Text txtTitle;
}
