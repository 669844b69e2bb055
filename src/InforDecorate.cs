/*
 * Toggles an info tooltip when its object is clicked. The tooltip text is a localized template
 * filled with the whisk or coin percentage, or with the number shown in txtPercent. Any later
 * primary press closes the tooltip.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InforDecorate : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private GameObject InfoCurrent;

    [SerializeField]
    private GameObject InfoOther1;

    [SerializeField]
    private Text txtDescription;

    public Text txtPercent;

    private bool openAtPress;


    void OnEnable()
    {
        InfoCurrent.SetActive(false);
        LocalizationText.GetLanguage();
    }
    void Start()
    {
      
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // The GameObject's name picks which template and percentage fill the text. Other names
        // leave the text unchanged unless txtPercent is set.
        if (gameObject.name == "BarWhisk")
        {
            txtDescription.text = string.Format(LocalizationText.GetText("ui_79"), GameSetting.PercentTotalWisk);
        }
        else if (gameObject.name == "BarCoin")
        {
            txtDescription.text = string.Format(LocalizationText.GetText("ui_80"), GameSetting.PercentTotalCoin);
        }
        InfoOther1.SetActive(false);
        if (InfoCurrent.activeInHierarchy || openAtPress)
        {
            InfoCurrent.SetActive(false);
        }
        else
        {
            InfoCurrent.SetActive(true);
        }
        openAtPress = false;
        // When set, this replaces the text chosen above. The last character is stripped and the
        // rest is parsed, so "35%" gives 35. int.Parse throws if what remains is not an integer.
        if (txtPercent!= null)
        {
            string number = txtPercent.text;
            int length = number.Length;
            string result = number.Substring(0, length - 1);
            txtDescription.text = string.Format(LocalizationText.GetText("ui_81"), int.Parse(result));
        }

      
    }

    void Update()
    {
        // Any Fire1 press hides the tooltip, including one outside it.
        if (Input.GetButtonDown("Fire1"))
        {
            openAtPress = InfoCurrent.activeSelf == true && InfoCurrent.activeInHierarchy == true;
            if (InfoCurrent.activeSelf == true && InfoCurrent.activeInHierarchy == true)
            {
                InfoCurrent.SetActive(false);
            }
        }
    }

}
