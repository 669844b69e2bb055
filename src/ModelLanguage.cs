using UnityEngine;

/// <summary>A flag of the language picker, with the language it stands for.</summary>
public class ModelLanguage : MonoBehaviour
{
    public LanguageCode language;
}
