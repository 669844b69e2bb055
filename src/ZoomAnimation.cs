/*
 * Holds three GameObject references set in the Inspector; Start does nothing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ZoomAnimation : MonoBehaviour
{

    public GameObject topbarMap;
    public GameObject btnSetting;
    public GameObject mapBg;
    void Start()
    {
        
    }


}
