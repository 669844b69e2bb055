using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>The loading screen shown over a scene load.</summary>
public class LoadingAnimation : MonoBehaviour
{
    public void LoadNextScene(int sceneID)
    {
        SceneManager.LoadSceneAsync(sceneID);
    }
}
