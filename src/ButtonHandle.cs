/*
 * Gives a UI button press feedback. Start registers pointer-down and pointer-up entries on the
 * EventTrigger of the same GameObject. Pressing tweens the scale down to 0.95 and releasing tweens
 * it back to one, each over 0.2 seconds. Every tween uses SetUpdate(true), so it runs on unscaled
 * time and still plays while timeScale is zero. Other members loop a slower scale pulse and swap
 * the button image colour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using EventTrigger = UnityEngine.EventSystems.EventTrigger;
using EventTriggerType = UnityEngine.EventSystems.EventTriggerType;

public class ButtonHandle : EventTrigger
{
    private Button btnComponent;
    EventTrigger eventTrigger;

    Tweener tweener;
    Tweener tweener2;

    void Start()
    {
        btnComponent = GetComponent<Button>();
        eventTrigger = GetComponent<EventTrigger>();
        // Button and EventTrigger must both sit on this GameObject; each call appends a new entry
        // to the trigger's list.
        AddEventTriggerListener(eventTrigger, EventTriggerType.PointerDown, ScaleButton);
        AddEventTriggerListener(eventTrigger, EventTriggerType.PointerUp, ScaleOriginButton);
    }
    void ScaleButton(BaseEventData eventData)
    {
        PointerEventData ped = (PointerEventData)eventData;
        this.gameObject.transform.DOScale(new Vector3(0.95f, 0.95f, 0.95f), 0.2f).SetUpdate(true);
    }


    IEnumerator PunchScaleEffect()
    {
        // One cycle shrinks to 0.8 over one second, grows back to 1 over one second, then restarts
        // the coroutine by name; a new cycle starts only while the Button component is enabled.
        if (btnComponent.enabled)
            tweener = transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 1f).SetUpdate(true).OnComplete(() =>
            {
                transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetUpdate(true).OnComplete(() =>
                {
                    StartCoroutine("PunchScaleEffect");
                });
            });
        yield return null;
    }
    void OnHover(BaseEventData eventData)
    {
        PointerEventData ped = (PointerEventData)eventData;
        // Overwrites the image colour; the other colour method writes a second fixed value back.
        btnComponent.image.color = GameSupport.GameSupportUI.HexToColor("C8C8C8FF");
    }

    void OnExitHover(BaseEventData eventData)
    {
        PointerEventData ped = (PointerEventData)eventData;
        btnComponent.image.color = GameSupport.GameSupportUI.HexToColor("FFFFFF");
    }
    void ScaleOriginButton(BaseEventData eventData)
    {
        tweener2 = transform.DOScale(Vector3.one, 0.2f).SetUpdate(true).OnComplete(() =>
        {

        });
    }

    static void AddEventTriggerListener(EventTrigger trigger, EventTriggerType eventType, System.Action<BaseEventData> callback)
    {
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventType;
        entry.callback = new EventTrigger.TriggerEvent();
        // Wraps the Action in a fresh TriggerEvent, so the callback receives the raw BaseEventData
        // for that event type.
        entry.callback.AddListener(callback.Invoke);
        trigger.triggers.Add(entry);
    }
    void OnDisable()
    {
        tweener.Kill();
        tweener2.Kill();
    }

}
