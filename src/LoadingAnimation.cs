using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>The loading screen shown over a scene load: its bar follows the load that is handed to it.</summary>
public class LoadingAnimation : MonoBehaviour
{
    public AsyncOperation async;
    public Image process;

    /// <summary>Starts loading the scene and follows it.</summary>
    public void LoadNextScene(int scene)
    {
        async = SceneManager.LoadSceneAsync(scene);
    }

    private void Update()
    {
        if (async != null)
        {
            process.fillAmount = async.progress;
        }
    }
}
