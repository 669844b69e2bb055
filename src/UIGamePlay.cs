/*
 * Holds sprite and object references for the gameplay UI and exposes the most recently awakened
 * instance through a static field.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIGamePlay : MonoBehaviour
{
  public static UIGamePlay instance;
  public Sprite clock1;
  public Sprite clock1_empty, clock1_full, clock2, clock2_empty, clock2_full, clock3, clock3_empty, clock3_full, order_done;
  public GameObject food_cupcake, food_candy, coin_bonus, gem_bonus_decorate;
  public Sprite iconBoostIce;
  public Sprite iconBoostLollipop;

  private void Awake()
  {
    // Each Awake overwrites the static field, so the last instance to wake wins.
    instance = this;
  }

  private void Start()
  {
  }

  private void Update()
  {
  }
}
