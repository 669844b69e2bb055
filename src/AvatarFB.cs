/*
 * Slides the avatar panel into view once per level and fills the avatar image with the player's
 * Facebook profile picture. Start schedules RunAvatar 2.5 seconds later. LoadPlayerPic asks the
 * Graph API for the picture URL, GetProfilePicRoutine downloads it, and LoadOrSavePicture turns
 * the texture into a sprite and can also write it as a JPEG to persistent storage.
 */
using System.Collections;
using System.IO;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class AvatarFB : MonoBehaviour
{
    public Image avatar;
    private Vector2 start;
    private Vector2 target;
    public static AvatarFB instance;
    /// <summary>
    /// Graph API query for the current user's picture, requested at a height of 256 pixels.
    /// </summary>
    private string getUserPicString = "me?fields=picture.height(256)";
    public Sprite avaNone;
    private string FILE_NAME = "userpic.jpg";

    private void OnEnable()
    {
        instance = this;
    }
    void Start()
    {
        Invoke("RunAvatar", 2.5f);
    }
    public void RunAvatar()
    {
        // The key includes the level number, so the slide runs only the first time each level is
        // reached, even across sessions. The stored value is the saved Levels count.
        if (!PlayerPrefs.HasKey("Level Run Avatar" + GameSetting.Num_Levels))
        {
            target = new Vector2(0, 70);
            LeanTween.moveLocal(gameObject, target, 1f).setEase(LeanTweenType.easeOutQuad);
            PlayerPrefs.SetInt("Level Run Avatar" + GameSetting.Num_Levels, PlayerPrefsX.GetInt("Levels", 1));
        }
    }

    public void LoadPlayerPic (bool needToSave = false)
    {
        FB.API(this.getUserPicString, HttpMethod.GET, delegate(IGraphResult result) {
            if (string.IsNullOrEmpty(result.Error) && (!result.Cancelled))
            {
                // The result nests dictionaries as picture, then data, then url.
                var data = (result.ResultDictionary["picture"] as System.Collections.IDictionary);
                var squImg = (data["data"] as System.Collections.IDictionary);
                string url = squImg["url"] as string;

                StartCoroutine(GetProfilePicRoutine(url, needToSave));
            }
        });
    }

    private IEnumerator GetProfilePicRoutine (string url, bool needToSave = false)
    {
        using (WWW www = new WWW(url))
        {
            yield return www;
            // If the download fails, the coroutine stops and the current sprite is kept.
            if (!string.IsNullOrEmpty(www.error))
                yield break;

            LoadOrSavePicture(www.texture, needToSave);
        }
    }

    private void LoadOrSavePicture (Texture2D tex, bool needToSave)
    {
        // Writes through the static instance, which is the most recently enabled AvatarFB. The
        // sprite covers the whole texture and its pivot is at the center.
        instance.avatar.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f,0.5f));
        if (needToSave) {
            byte[] bytes = tex.EncodeToJPG();
            System.IO.File.WriteAllBytes(GetPath(this.FILE_NAME), bytes);
        }
    }

    private string GetPath (string fileName)
    {
        return Path.Combine(Application.persistentDataPath, fileName);
    }
}
