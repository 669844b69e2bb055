/*
 * Holds a static tutorial flag and the tutorial's hand button; intance is set each time the object
 * is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialBurn : MonoBehaviour {
    public static bool isTutorial=false;
    public static TutorialBurn intance;
    public Button hand;
    void OnEnable()
    {
        intance = this;
    }
	void Start () {
        
	}
	
	
}
