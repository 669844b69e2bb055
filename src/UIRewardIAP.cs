/*
 * A floating reward label that shows "+coin" and/or "+gem", rises to yPosition over two seconds,
 * fades and then destroys itself. The spawner must set yPosition and call onSetData in the same
 * frame as Instantiate. The rise starts in Start, which runs later, and the RectTransforms are
 * fetched in OnEnable, which runs during Instantiate.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;

public class UIRewardIAP : MonoBehaviour
{
	[SerializeField]Text txtGem;
	[SerializeField]Text txtCoin;
	[SerializeField]Image imgGem;
	[SerializeField]Image imgCoin;

	RectTransform rectCoin;
	RectTransform rectGem;

	public float yPosition;
	// Use this for initialization
	void OnEnable () 
	{
		rectCoin = txtCoin.gameObject.GetComponent<RectTransform>();
		rectGem = txtGem.gameObject.GetComponent<RectTransform>();
	}

	void Start()
	{
		OnFade();
	}

	/// <summary>
	/// A coin value of zero shows only the gem. Otherwise, a gem value of zero shows only the coin,
	/// moved to x 100. For example, (0, 0) takes the first branch and shows "+0" gems.
	/// </summary>
	public void onSetData(int coin,int gem = 0)
	{
		if(coin == 0)
		{
			onSetActiveCoin(false);
			onSetActiveGem(true);
			txtGem.text = "+" + gem;
			rectCoin.anchoredPosition = Vector2.zero;
		}

		else if(gem == 0)
		{
			onSetActiveCoin(true);
			onSetActiveGem(false);
			txtCoin.text = "+" + coin;
			rectCoin.anchoredPosition = new Vector2(100,0);
		}
		else
		{
			onSetActiveCoin(true);
			onSetActiveGem(true);
			txtGem.text = "+" + gem;
			txtCoin.text = "+" + coin;

		}
	}

	void onSetActiveCoin(bool active)
	{
		this.txtCoin.gameObject.SetActive(active);
		this.imgCoin.gameObject.SetActive(active);
	}

	void onSetActiveGem(bool active)
	{
		this.txtGem.gameObject.SetActive(active);
		this.imgGem.gameObject.SetActive(active);
	}

	void OnFade(Action callBack = null)
	{
		transform.DOLocalMoveY(yPosition, 2.0f, false).SetUpdate(true).OnComplete(() =>
			{
				txtCoin.DOFade(0, 0.5f).SetUpdate(true);
				imgCoin.DOFade(0, 0.5f).SetUpdate(true);

				txtGem.DOFade(0, 0.5f).SetUpdate(true);
				// Only the gem image's fade triggers the callback and the destroy. All four fades
				// last 0.5 seconds, so they end together.
				imgGem.DOFade(0, 0.5f).SetUpdate(true).OnComplete(()=>
					{
						if(callBack != null)
						{
							callBack();
						}
						Destroy(this.gameObject);
					});
			});
	}

}
