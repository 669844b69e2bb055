using UnityEngine;
using UnityEngine.UI;

/// <summary>Shows its key's text in the player's language on the Text beside it.</summary>
public class AutoTranslate : MonoBehaviour
{
    public string key;

    private void OnEnable()
    {
        GetComponent<Text>().text = LocalizationText.GetText(key);
    }
}
