/// <summary>The game's language codes, as LocalizationText names them.</summary>
public enum LanguageCode
{
    EN,
    DE,
    CN,
    ES,
    FR,
    IT,
    JA,
    KO,
    PT,
    RU
}
