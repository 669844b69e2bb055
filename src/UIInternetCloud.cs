using UnityEngine;
using UnityEngine.UI;

public class UIInternetCloud : MonoBehaviour
{
    public Text txt;
    // Use this for initialization
    void Start()
    {
        txt.text = "No internet connection available.\nPlease make sure your device is connected to the internet to <color=\"#00A7C9FF\">Sync Data</color> on cloud.";
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so the tutorial check runs while the popup
    /// still exists.
    /// </summary>
    public void Closed()
    {
        Destroy(gameObject);
        LoadData.instance.CheckTutorial();
    }
}
