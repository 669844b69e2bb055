/*
 * FinishTutorialIAP stores the completion flag and destroys the tutorial object.
 */
using UnityEngine;

public class TutorialIAP : MonoBehaviour {

	void Start () {
		
	}

    public void FinishTutorialIAP()
    {
        DataSyncUtils.SetInt("TutorialIAP", 1);
        Destroy(this.gameObject);
    }

}
