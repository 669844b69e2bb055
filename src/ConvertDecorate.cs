/*
 * Shows a popup that on enable resets its scale, fades in a dark overlay and pops itself in with
 * unscaled-time tweens; Close reverses this.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ConvertDecorate : MonoBehaviour
{
	[SerializeField]
	private Image imgBlack;

	public Text txtCoin;

	public Text txtGem;

	private void OnEnable()
	{
		base.transform.localScale = Vector3.one;
		imgBlack.gameObject.SetActive(true);
		GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0f);
		base.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
		{
			base.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
			imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
		});
	}

	private void Start()
	{
	}

	/// <summary>
	/// The overlay hides at once, and the object deactivates only after the shrink tween to
	/// endScale finishes.
	/// </summary>
	public void Close()
	{
		imgBlack.gameObject.SetActive(false);
		base.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
		{
			base.gameObject.SetActive(false);
		});
		SoundManager.instance.SoundButtonClosed();
	}
}
