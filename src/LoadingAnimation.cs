using UnityEngine;
using UnityEngine.UI;

/// <summary>The loading screen's bar: it follows the scene load that is handed to it.</summary>
public class LoadingAnimation : MonoBehaviour
{
    public AsyncOperation async;
    public Image process;

    private void Update()
    {
        if (async != null)
        {
            process.fillAmount = async.progress;
        }
    }
}
