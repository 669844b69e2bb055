/*
 * Gives a served dish its sprite, flies it to a customer, then removes it. On enable it picks the
 * sprite from idFood and the current level. Start then wraps the dish in a new parent, which moves
 * in world space toward _target while the dish itself bobs and pulses in local space. The flight
 * lasts 0.65 seconds and ends in onComplete, which destroys the dish. The object needs an Image
 * and a Canvas, and _target must be set before Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveOrder : MonoBehaviour
{
	public Transform _target;
	public int idFood;
	public bool isRandomFly;
	private GameObject _wrapper;
    void OnEnable()
    {
        // Levels 101 and up load sprites from Restaurant1 folders and levels below 16 from Upgrade
        // folders. Levels 16 to 100, and any idFood outside 1 to 10, keep the sprite already on
        // the Image. For example idFood 3 at level 5 with BurgerUp 2 loads Upgrade/Up2/burger3.
        switch (idFood)
        {
            case 1:
                {
					if (GameSetting.Num_Levels >= 101)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant1/Up" + GameSetting.FishUp + "/fish1");
					}
					else if (GameSetting.Num_Levels < 16)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.BurgerUp + "/burger" + idFood);
					}


				}
                break;					
            case 2:
                {
					if (GameSetting.Num_Levels >= 101)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant1/FishOrder/fish" + GameSetting.FishUp + "-" + "mazine" + GameSetting.MazineUp);
					}
					else if (GameSetting.Num_Levels < 16)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.BurgerUp + "/burger" + idFood);
					}

				}
                break;				
            case 3:
                {
					if (GameSetting.Num_Levels >= 101)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant1/FishOrder/lettuce-fish" + GameSetting.FishUp);
					}
					else if (GameSetting.Num_Levels < 16)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.BurgerUp + "/burger" + idFood);
					}

				}
                break;			
            case 4:
                {
					if (GameSetting.Num_Levels >= 101)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant1/FishOrder/lettuce-fish" + GameSetting.FishUp + "-" + "mazine" + GameSetting.MazineUp);
					}
					else if (GameSetting.Num_Levels < 16)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.BurgerUp + "/burger" + idFood);
					}

				}
                break;	
            case 5:
                {
					if (GameSetting.Num_Levels < 16)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.BurgerUp + "/burger" + idFood);
					}
					else if (GameSetting.Num_Levels >= 101)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant1/Up" + GameSetting.ShrimpUp + "/shrimp1");
					}


				}
                break;		
            // Cases 6 and 10 have a sprite only for levels 101 and up.
            case 6:
                {
                    if (GameSetting.Num_Levels >= 101)
                    {
                        gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant1/ShrimpOrder/shrimp" + GameSetting.ShrimpUp + "-" + "salad");
                    }

                }
                break;	
            case 7:
                {
					if (GameSetting.Num_Levels < 16)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.HotdogUp + "/hd7");
					}
					else if (GameSetting.Num_Levels >= 101)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant1/ShrimpOrder/shrimp" + GameSetting.ShrimpUp + "-" + "lemon" + GameSetting.LemondUp);
					}

				}
						break;
            case 8:
                {
					if (GameSetting.Num_Levels < 16)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.SodaUp + "/soda");
					}
					else if (GameSetting.Num_Levels >= 101)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant1/ShrimpOrder/shrimp" + GameSetting.ShrimpUp + "-" + "salad-lemon" + GameSetting.LemondUp);
					}
				}
                break;			
            case 9:
                {
					if (GameSetting.Num_Levels < 16)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.FriedUp + "/fried");
					}
					else if (GameSetting.Num_Levels >= 101)
					{
						gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant1/Up" + GameSetting.Soda3Up + "/soda");
					}
				}
                break;			
            case 10:
                {
                    if (GameSetting.Num_Levels >= 101)
                    {
                        gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant1/Up" + GameSetting.SoupUp2 + "/soup");
                    }
                }
                break;

        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // The new parent sits where the dish is, under the dish's old parent. The world move can
        // then run on the parent while the local bob and scale run on the dish, without the tweens
        // overwriting each other.
        GameObject parent = new GameObject("Parent");
        _wrapper = parent;
        parent.transform.SetParent(transform.parent);
        parent.transform.position = transform.position;
        transform.SetParent(parent.transform);
        // Overriding sorting with order 4 draws the flying dish above canvases with a lower
        // sorting order.
        gameObject.GetComponent<Canvas>().overrideSorting = true;
        gameObject.GetComponent<Canvas>().sortingOrder = 4;

        // During either tutorial the parent becomes the first sibling, so it is drawn before, and
        // under, the other children.
        if(TutorialController.isTutorial || TutorialRestaurant1.isTutorial)
        {
            parent.transform.SetSiblingIndex(0);
        }
        float time = 0.65f;
        // The parent ends 0.15 world units left of the target, and on arrival iTween sends
        // onComplete to this object.
        iTween.MoveTo(parent, iTween.Hash("position", _target.transform.position + new Vector3(-0.15f,0,0), "islocal",
            false,
            "time", time,
            "easetype",
            iTween.EaseType.easeOutQuad,
            "oncomplete", "onComplete",
            "oncompletetarget", this.gameObject
        ));
        // The dish rises by 0.2 in the first half and returns to local y 0 in the second, giving
        // an arc on top of the straight flight.
        iTween.MoveBy(gameObject, iTween.Hash("y", 0.2f, "time", time / 2, "easetype", iTween.EaseType.easeOutQuad
        ));
        iTween.MoveTo(gameObject, iTween.Hash("y", 0, "islocal", true, "delay", time / 2, "time", time / 2, "easetype", iTween.EaseType.linear
        ));
        Vector3 s = gameObject.transform.localScale;

        // The scale grows to 1.2 times the starting size, then returns to it. s is read first so
        // both tweens share the same base.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", s * 1.2f, "time", time * 1 / 2, "easetype", iTween.EaseType.easeOutQuad
        ));
        iTween.ScaleTo(gameObject, iTween.Hash("scale", s * 1f, "time", time * 1 / 2, "delay", time * 1 / 2, "easetype", iTween.EaseType.easeInQuad
        ));


    }

    /// <summary>
    /// iTween calls this by name through the oncomplete string, so the method name must match that
    /// string.
    /// </summary>
    void onComplete()
    {
        Destroy(gameObject);
        Destroy(_wrapper);
    }
}
