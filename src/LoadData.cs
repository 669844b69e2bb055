/*
 * Runs the level-map scene and serves as its SQLite data layer. On Start it fixes up saved
 * progress keys, builds the current restaurant's level grid and tutorial overlay, then either runs
 * a one-time save migration or, after a promo check, schedules CheckTutorial, which shows at most
 * one popup, tutorial step or level screen through a long priority chain. The query methods mostly
 * follow one pattern: ConnectDB opens `_conn`, a command fills `_reader`, rows are copied into
 * static GameSetting, IndexFood* or SpinWheel fields or into `gtri`, and the reader and connection
 * are closed. `_conn`, `_cmd`, `_reader` and `gtri` are shared instance fields, so one query must
 * finish before the next starts. Awake publishes the component through the static `instance`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameSupport;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadData : MonoBehaviour
{
	/// <summary>
	/// Sets the static instance in Awake, which runs before Start, so other scripts can reach this
	/// component from their own Start.
	/// </summary>
	private void Awake()
	{
		LoadData.instance = this;
	}



	/// <summary>
	/// The order matters: VIP flag, grid and tutorial overlay are set up before any popup logic
	/// runs. Exactly one of three paths follows: the 250-level congratulation, the one-time save
	/// migration, or the promo and tutorial path.
	/// </summary>
	public void Start()
	{
		// A save that has a LevelUp220 record but still reads Levels 220 is moved to 221. For
		// example, LevelUp220 = 1 with Levels = 220 becomes Levels = 221; any other Levels value
		// is left alone.
		if (PlayerPrefsX.GetInt("LevelUp220", 0) > 0 && PlayerPrefsX.GetInt("Levels", 0) == 220)
		{
			DataSyncUtils.SetInt("Levels", 221);
		}
		// buleBg is hidden one second later whichever branch below runs, including the branches
		// that switch it on.
		base.Invoke("FixScroll", 1f);
		this.CheckShowVipPrivate();	
		this.LoadGridmap();
		this.LoadTutorialMap();
		// The congratulation popup is shown at most once. It needs Num_Levels at exactly 250 and
		// at least one star on level 250, and the Congrat250 key written below blocks it on later
		// loads.
		if (GameSetting.Num_Levels == 250 && PlayerPrefsX.GetInt("numberStar" + 250, 0) > 0 && !PlayerPrefs.HasKey("Congrat" + 250))
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(Resources.Load("Prefab/WhatNew") as GameObject);
			gameObject.transform.parent = GameObject.Find("Canvas").transform;
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localScale = Vector3.one;
			DataSyncUtils.SetInt("Congrat" + 250, 1);
			// Clearing fromUgrade stops CallLevelScreen from auto-clicking a level during this
			// visit.
			LoadData.fromUgrade = false;
		}
		else
		{
			// A zero rewardChangeRestaurant means the migration has not run. CheckLevelSushi sets
			// the flag itself, so the migration runs on one load only, and that load skips the
			// promo and tutorial chain.
			if (PlayerPrefsX.GetInt("rewardChangeRestaurant", 0) == 0)
			{
				this.CheckLevelSushi();
			}
			else
			{
				LoadData.fromMapScene = true;
				this.buleBg.SetActive(true);
				// A promo already pending in GameSetting is shown with the stored PRC_UQID and is
				// consumed by clearing hasPromo. Otherwise the promo database is searched by
				// device id.
				if (GameSetting.hasPromo)
				{
					GameSetting.hasPromo = false;
					this.ShowPopupPromote(GameSetting.modelRewardProme, PlayerPrefs.GetString("PRC_UQID"));
				}
				else
				{
					this.LoadValueForPromoFromDB(SystemInfo.deviceUniqueIdentifier);
					// havePromote is set only when a promo popup was opened, and then the tutorial
					// chain is not scheduled.
					if (this.havePromote)
					{
						return;
					}
					// While the heart animation plays and its tutorial key is missing, the overlay
					// stays on, CheckTutorial is never scheduled, and only the pending FixScroll
					// hides the overlay again.
					if (HeartAnimationControl.isHeartAnimation && !PlayerPrefs.HasKey("TutorialSubHeart"))
					{
						this.buleBg.SetActive(true);
						return;
					}
					// Uses the same one-second delay as FixScroll.
					base.Invoke("CheckTutorial", 1f);
				}
			}
		}
	}

	private void FixScroll()
	{
		this.buleBg.SetActive(false);
	}

	/// <summary>
	/// Coroutine that waits for the end of the current frame and then instantiates the tutorial
	/// overlay.
	/// </summary>
	private IEnumerator OnInitData()
	{
		yield return new WaitForEndOfFrame();
		this.LoadTutorialMap();
		yield break;
	}

	/// <summary>
	/// Priority chain where the first matching condition wins and ends the method. The order is:
	/// daily bonus, endless tutorial, endless reward, weekend quest, social login prompt, level and
	/// star tutorials, restaurant-unlock tutorial, spin wheel, login reward, daily goal alert,
	/// achievement alert, starter pack, and CallLevelScreen as the fallback. Most one-time steps
	/// write a key so they are skipped on later visits.
	/// </summary>
	public void CheckTutorial()
	{
		this.buleBg.SetActive(false);
		// Players past these thresholds get both star-tutorial keys written, so steps 20 and 28
		// below never show. For example, 20 stars sets both keys. With 16 stars and open level 10,
		// only the first key is set, so step 28 can still show.
		if (GameConstan.GetStar() >= 16 || GameConstan.GetLevelOpen() > 16)
		{
			DataSyncUtils.SetInt("TutorialEnterStar1", 1);
		}
		if (GameConstan.GetStar() >= 17 || GameConstan.GetLevelOpen() > 16)
		{
			DataSyncUtils.SetInt("TutorialEnterStar2", 1);
		}
		// With deleteTutorialMap set, nothing after the star flags runs, not even the fallback
		// level screen.
		if (GameSetting.deleteTutorialMap)
		{
			return;
		}
		if (PlayerPrefs.HasKey("ShowDaily"))
		{
            // ShowDailyBonus can leave the popup hidden, for example when today's bonus was
            // already taken. In that case the chain continues below.
            this.ShowDailyBonus();
            if (this._dailyBonus.gameObject.active)
			{
				return;
			}
		}
		// Endless tutorial: the grid is moved so the burger restaurant icon is centred. The offset
		// is the icon's local x plus its parent's local x, negated, with y fixed at 384. For
		// example, an icon at 300 inside a parent at 1200 puts the grid at x = -1500.
		if (SupportEndless.GetLevelRestaurant(0) && PlayerPrefs.GetInt("KEY_OPEN_ENDLESS") == 0)
		{
			TutorialMap.instance.SetStep(41);
			float localPositionX = this.iconBurgerRestaurant.transform.localPosition.x + this.iconBurgerRestaurant.transform.parent.localPosition.x;
			this.grid.transform.localPosition = new Vector3(-localPositionX, 384f, 0f);
		}
		else if (!SupportEndless.isTutorial)
		{
			// A positive KEY_LEVEL_ENDLESS means an endless reward is waiting. The level is copied
			// into SupportEndless before the reward popup opens.
			if (PlayerPrefs.GetInt("KEY_LEVEL_ENDLESS") > 0)
			{
				SupportEndless.LevelEndless = PlayerPrefs.GetInt("KEY_LEVEL_ENDLESS");
				EndlessMapControl.instance.popupRewardEndless.SetActive(true);
			}
			else
			{
				// OnCheckAndShowQuestPopup returning true means a quest popup is showing, so the
				// rest of the chain is skipped.
				if (!Singleton<QuestWeekendManager>.Instance.OnCheckAndShowQuestPopup())
				{
					// Shown once, after the LevelUp10 record exists and only while
					// DataLoginUtils.SyncLoginType is zero or below. The key written right after
					// blocks repeats.
					if (PlayerPrefsX.GetInt("LevelUp10", 0) > 0 && !PlayerPrefs.HasKey("TutorialConnectFB") && DataLoginUtils.SyncLoginType <= 0)
					{
						CanvasPopupMap.intance.ShowPopupFB();
						DataSyncUtils.SetInt("TutorialConnectFB", 1);
					}
					else
					{
						// Applies only when the saved level is exactly 14, and repeats on every
						// visit until the TutorialLevel13 key is written elsewhere.
						if (PlayerPrefsX.GetInt("Levels", 0) == 14 && !PlayerPrefs.HasKey("TutorialLevel13"))
						{
							TutorialMap.instance.SetStep(4);
						}
						else
						{
							if (PlayerPrefsX.GetInt("Levels", 0) >= 8 && !PlayerPrefs.HasKey("TutorialLevel8"))
							{
								TutorialMap.instance.SetStep(6);
								// The cupcake car sits three transforms deep, so three local x
								// values are summed. The tutorial hand is then moved to the car's
								// world position.
								float localPositionX2 = this.carCupcake.transform.localPosition.x + this.carCupcake.transform.parent.localPosition.x + this.carCupcake.transform.parent.parent.localPosition.x;
								this.grid.transform.localPosition = new Vector3(-localPositionX2, 384f, 0f);
								TutorialMap.instance.Tutorial[6].transform.Find("hand").position = this.carCupcake.transform.position;
							}
							else
							{
								if (PlayerPrefsX.GetInt("LevelUp15", 0) > 0 && !PlayerPrefs.HasKey("TutorialEnterStar1"))
								{
									TutorialMap.instance.SetStep(20);
								}
								else
								{
									if (PlayerPrefsX.GetInt("LevelUp15", 0) > 0 && !PlayerPrefs.HasKey("TutorialEnterStar2") && GameConstan.GetStar() == 16)
									{
										TutorialMap.instance.SetStep(28);
									}
									else
									{
										if (GameConstan.GetStar() >= 17 && !PlayerPrefs.HasKey("TutorialOpenRestaurant"))
										{
											TutorialMap.instance.SetStep(22);
											// Centres the grid on the eleventh level node. The
											// hand is then reparented to the unlock icon with zero
											// local position, so it sits on the icon.
											Transform transform = GridMapControl.instance.dragLevel[10].transform;
											float num = transform.localPosition.x + transform.parent.localPosition.x + transform.parent.parent.localPosition.x;
											this.grid.transform.localPosition = new Vector3(-num, 384f, 0f);
											Transform transform2 = TutorialMap.instance.Tutorial[22].transform.Find("hand");
											transform2.parent = GridMapControl.instance.iconUnlockRes.transform;
											transform2.localPosition = Vector3.zero;
										}
										else
										{
											// OnCheckTimeOpen is evaluated before the tutorial
											// check. Nothing further happens while
											// TutorialMap.isTutorialMap is true.
											bool flag = MapController.instance.OnCheckTimeOpen();
											if (TutorialMap.isTutorialMap)
											{
											}
											else
											{
												// After a won level, past level 2 and when the time
												// check passes, the spin wheel opens. The first
												// time, the spin tutorial step 9 is also shown.
												if (PlayerPrefs.GetInt("Levels") > 2 && flag && GameData.gameState == GameState.WIN)
												{
													if (!PlayerPrefs.HasKey("TutorialSpinWheel"))
													{
														TutorialMap.instance.SetStep(9);
														DataSyncUtils.SetInt("TutorialSpinWheel", 1);
													}
													MapController.instance.OnShowSpinWheel();
												}
												else
												{
													if (SingletonPersistent<APIServerHandler>.Instance.rewardLoginCallBack != null)
													{
														SingletonPersistent<APIServerHandler>.Instance.LoginRewardCallBack();
													}
													else
													{
														// Daily goal alerts are taken from the end of the
														// list, last in, first out. An item whose key
														// already exists stays in the list, and the chain
														// falls to achievements or the level screen instead.
														if (this.listDailyGoalAlert.Count > 0)
														{
															DailyItem dailyItem = this.listDailyGoalAlert[this.listDailyGoalAlert.Count - 1];
															if (!PlayerPrefs.HasKey("DailyGoalAlert" + dailyItem.dailyType))
															{
																this.OnShowDailyGoalAlert(dailyItem);
																DataSyncUtils.SetInt("DailyGoalAlert" + dailyItem.dailyType, 1);
																this.listDailyGoalAlert.Remove(dailyItem);
															}
															else
															{
																if (this.CanShowAcheivementAlert())
																{
																	this.OnCheckShowAchievement();
																}
																else
																{
																	if (LoadData.fromUgrade)
																	{
																		this.CallLevelScreen();
																	}
																}
															}
														}
														else
														{
															// The key joins the type and level by string
															// concatenation. For example, type 3 and level 12
															// give "AchievementAlert312". An already-seen item
															// leads straight to the level screen.
															if (this.listAchievementAlert.Count > 0)
															{
																AchievementItem achievementItem = this.listAchievementAlert[this.listAchievementAlert.Count - 1];
																if (!PlayerPrefs.HasKey("AchievementAlert" + achievementItem.archivnetType + achievementItem.levelComplete))
																{
																	this.OnShowAchievementAlert(achievementItem);
																	DataSyncUtils.SetInt("AchievementAlert" + achievementItem.archivnetType + achievementItem.levelComplete, 1);
																	this.listAchievementAlert.Remove(achievementItem);
																}
																else
																{
																	this.CallLevelScreen();
																}
															}
															else
															{
																// Starter pack needs saved level above 16 and an
																// internet connection. It always shows once, and
																// afterwards only after a failed level while the
																// buyAnyThing key is absent.
																if (PlayerPrefs.GetInt("Levels", 1) > 16)
																{
																	if (SkeletonIRVExample.HasInternet())
																	{
																		if (!PlayerPrefs.HasKey("OPEN_STARTERPACK"))
																		{
																			UIMapHandle.Instance.OnShowStarterPack();
																			DataSyncUtils.SetInt("OPEN_STARTERPACK", 1);
																		}
																		else
																		{
																			if (GameSupport.GameData.gameState == GameState.FAIL && !PlayerPrefs.HasKey("buyAnyThing"))
																			{
																				UIMapHandle.Instance.OnShowStarterPack();
																			}
																			else
																			{
																				this.CallLevelScreen();
																			}
																		}
																	}
																	else
																	{
																		this.CallLevelScreen();
																	}
																}
																else
																{
																	this.CallLevelScreen();
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// One-time save migration, reached when rewardChangeRestaurant is 0, keyed on the
	/// unlocked-level boundary. Most branches shift LevelUp records down by 30 levels, move Levels
	/// and the unlock boundary down to match, and show the change-restaurant popup. The result is
	/// uploaded at the end. A boundary of exactly 161 matches no branch, and 40 only sets the flag
	/// and uploads.
	/// </summary>
	private void CheckLevelSushi()
	{
		DataSyncUtils.SetInt("rewardChangeRestaurant", 1);
		if (GameConstan.GetLevelUnlock() == 40)
		{
		}
		else if (GameConstan.GetLevelUnlock() == 70)
		{
			CanvasPopupMap.intance.ShowPopupChangeRestaurant();
			// Boundary 70: progress restarts at level 41, and the LevelUp41..70 records are
			// deleted.
			DataSyncUtils.SetInt("Levels", 41);
			for (int i = 41; i < 71; i++)
			{
				DataSyncUtils.DeleteKey("LevelUp" + i);
			}
			if (GameConstan.GetLevelOpen() == 41)
			{
				DataSyncUtils.DeleteKey("TutorialRes2Day1");
			}
		}
		else if (GameConstan.GetLevelUnlock() == 100)
		{
			CanvasPopupMap.intance.ShowPopupChangeRestaurant();
			// Boundary 100: values of LevelUp71..100 are copied to LevelUp41..70 and the originals
			// deleted. For example, open level 85 becomes Levels 55, and LevelUp85's value moves
			// to LevelUp55.
			DataSyncUtils.SetInt("Levels", GameConstan.GetLevelOpen() - 30);
			for (int j = 71; j < 101; j++)
			{
				DataSyncUtils.SetInt("LevelUp" + (j - 30), PlayerPrefs.GetInt("LevelUp" + j));
			}
			for (int k = 71; k < 101; k++)
			{
				DataSyncUtils.DeleteKey("LevelUp" + k);
			}
			GameConstan.SetlevelUnlock(70);
			if (GameConstan.GetLevelOpen() == 71)
			{
				DataSyncUtils.DeleteKey("TutorialDay1Res3");
			}
		}
		else if (GameConstan.GetLevelUnlock() == 130)
		{
			CanvasPopupMap.intance.ShowPopupChangeRestaurant();
			DataSyncUtils.SetInt("Levels", GameConstan.GetLevelOpen() - 30);
			// The 71..100 range is copied down before 101..130 overwrites it. Reversing the two
			// loops would lose the original 71..100 values.
			for (int l = 71; l < 101; l++)
			{
				DataSyncUtils.SetInt("LevelUp" + (l - 30), PlayerPrefs.GetInt("LevelUp" + l));
			}
			for (int m = 101; m < 131; m++)
			{
				DataSyncUtils.SetInt("LevelUp" + (m - 30), PlayerPrefs.GetInt("LevelUp" + m));
			}
			for (int n = 101; n < 131; n++)
			{
				DataSyncUtils.DeleteKey("LevelUp" + n);
			}
			GameConstan.SetlevelUnlock(100);
			if (GameConstan.GetLevelOpen() == 101)
			{
				DataSyncUtils.DeleteKey("TutorialSubwayDay1");
			}
		}
		else if (GameConstan.GetLevelUnlock() == 160)
		{
			CanvasPopupMap.intance.ShowPopupChangeRestaurant();
			DataSyncUtils.SetInt("Levels", GameConstan.GetLevelOpen() - 30);
			// Three ascending copies move 71..160 down to 41..130. Then only 131..160 are deleted
			// and the boundary drops to 130.
			for (int num = 71; num < 101; num++)
			{
				DataSyncUtils.SetInt("LevelUp" + (num - 30), PlayerPrefs.GetInt("LevelUp" + num));
			}
			for (int num2 = 101; num2 < 131; num2++)
			{
				DataSyncUtils.SetInt("LevelUp" + (num2 - 30), PlayerPrefs.GetInt("LevelUp" + num2));
			}
			for (int num3 = 131; num3 < 161; num3++)
			{
				DataSyncUtils.SetInt("LevelUp" + (num3 - 30), PlayerPrefs.GetInt("LevelUp" + num3));
			}
			for (int num4 = 131; num4 < 161; num4++)
			{
				DataSyncUtils.DeleteKey("LevelUp" + num4);
			}
			GameConstan.SetlevelUnlock(130);
		}
		else if (GameConstan.GetLevelUnlock() > 161)
		{
			// Above 161, the same three shifts run without any key deletion, popup or Levels
			// change.
			for (int num5 = 71; num5 < 101; num5++)
			{
				DataSyncUtils.SetInt("LevelUp" + (num5 - 30), PlayerPrefs.GetInt("LevelUp" + num5));
			}
			for (int num6 = 101; num6 < 131; num6++)
			{
				DataSyncUtils.SetInt("LevelUp" + (num6 - 30), PlayerPrefs.GetInt("LevelUp" + num6));
			}
			for (int num7 = 131; num7 < 161; num7++)
			{
				DataSyncUtils.SetInt("LevelUp" + (num7 - 30), PlayerPrefs.GetInt("LevelUp" + num7));
			}
			// The loop reads LevelUp41..70 after the first loop has already overwritten them. So
			// LevelUp131 ends up holding what was LevelUp71, and so on up to 160.
			for (int num8 = 131; num8 < 161; num8++)
			{
				DataSyncUtils.SetInt("LevelUp" + num8, PlayerPrefs.GetInt("LevelUp" + (num8 - 90)));
			}
			// Scene 2 is requested here, but the cloud upload below still runs in this same call.
			SceneManager.LoadScene(2);
		}
		PlayerGameData.UpDataToCloud();
	}

	/// <summary>
	/// Fallback of the tutorial chain. An unlock popup takes priority. A levelScroll above the
	/// unlocked level returns before isGameLost is cleared. When fromUgrade is set, the node for
	/// levelScroll is auto-clicked.
	/// </summary>
	public void CallLevelScreen()
	{
		if (this.ShowUnlockRes())
		{
			return;
		}



		if (LoadData.levelScroll > GameConstan.GetLevelUnlock())
		{
			return;
		}
		if (LoadData.fromUgrade)
		{
			// The node index is levelScroll minus GridMapControl.levelStart and must fall inside
			// dragLevel. For example, levelStart 41 and levelScroll 45 click dragLevel[4], while
			// levelScroll 30 gives -4 and is skipped.
			if (GameSetting.Num_Levels > 0 && GameSetting.Num_Levels <= 250 && LoadData.levelScroll - GridMapControl.levelStart >= 0 && LoadData.levelScroll - GridMapControl.levelStart < GridMapControl.instance.dragLevel.Length)
			{
				GridMapControl.instance.dragLevel[LoadData.levelScroll - GridMapControl.levelStart].AutoClickLevel();
			}
		}
		GameLost.isGameLost = false;
	}

	/// <summary>
	/// The layout is rebuilt first so child positions are current before any position work.
	/// </summary>
	public void OnScrollMap()
	{

		LayoutRebuilder.ForceRebuildLayoutImmediate(this.rectMap);



		// Positioning is skipped while the first star tutorial, step 20, is still pending.
		if (PlayerPrefsX.GetInt("LevelUp15", 0) > 0 && !PlayerPrefs.HasKey("TutorialEnterStar1"))
		{
			return;
		}
		FixPosition();
	}

	/// <summary>
	/// The target level is levelScroll, or the saved Levels when levelScroll is 0, capped at 250.
	/// For example, levelScroll 0 with Levels 7 gives 7, which is below 10, so MapScroll is called.
	/// Level 10 or above returns without doing anything.
	/// </summary>
	private void FixPosition()
	{
		int i;
		if (levelScroll == 0)
		{
			i = PlayerPrefsX.GetInt("Levels", 1);
		}
		else
		{
			i = levelScroll;
		}
		if (i > 250)
			i = 250;
		if (i < 10)
		{
			MapScroll();
			return;
		}
	}

	/// <summary>
	/// Centres the grid on one fixed level node per restaurant id, summing two transform levels of
	/// local x. Ids outside 1..9 leave the grid where it is.
	/// </summary>
	public void ClickBtnCupcake()
    {
		switch (GameSetting.idRestaurant)
		{
			case 1:
				float xPos = GridMapControl.instance.dragLevel[6].transform.localPosition.x + GridMapControl.instance.dragLevel[6].transform.parent.localPosition.x;
				grid.transform.localPosition = new Vector3(-xPos, 384f, 0);
				break;
			case 2:
				xPos = GridMapControl.instance.dragLevel[20].transform.localPosition.x + GridMapControl.instance.dragLevel[20].transform.parent.localPosition.x;
				grid.transform.localPosition = new Vector3(-xPos, 384f, 0);
				break;
			case 3:
				xPos = GridMapControl.instance.dragLevel[21].transform.localPosition.x + GridMapControl.instance.dragLevel[21].transform.parent.localPosition.x;
				grid.transform.localPosition = new Vector3(-xPos, 384f, 0);
				break;
			case 4:
				xPos = GridMapControl.instance.dragLevel[12].transform.localPosition.x + GridMapControl.instance.dragLevel[12].transform.parent.localPosition.x;
				grid.transform.localPosition = new Vector3(-xPos, 384f, 0);
				break;
			case 5:
				xPos = GridMapControl.instance.dragLevel[18].transform.localPosition.x + GridMapControl.instance.dragLevel[18].transform.parent.localPosition.x;
				grid.transform.localPosition = new Vector3(-xPos, 384f, 0);
				break;
			case 6:
				xPos = GridMapControl.instance.dragLevel[26].transform.localPosition.x + GridMapControl.instance.dragLevel[26].transform.parent.localPosition.x;
				grid.transform.localPosition = new Vector3(-xPos, 384f, 0);
				break;
			case 7:
				xPos = GridMapControl.instance.dragLevel[9].transform.localPosition.x + GridMapControl.instance.dragLevel[9].transform.parent.localPosition.x;
				grid.transform.localPosition = new Vector3(-xPos, 384f, 0);
				break;
			case 8:
				xPos = GridMapControl.instance.dragLevel[19].transform.localPosition.x + GridMapControl.instance.dragLevel[19].transform.parent.localPosition.x;
				grid.transform.localPosition = new Vector3(-xPos, 384f, 0);
				break;
			case 9:
				xPos = GridMapControl.instance.dragLevel[25].transform.localPosition.x + GridMapControl.instance.dragLevel[25].transform.parent.localPosition.x;
				grid.transform.localPosition = new Vector3(-xPos, 384f, 0);
				break;
			default:
				break;
		}
	}

	public void LoadShowLevel()
	{
		this.CheckShowVipPrivate();
	}

	/// <summary>
	/// Restaurant 1 uses the grid already in the scene. Any other id instantiates gridMap[id - 1]
	/// under Canvas/Map, so idRestaurant must be between 2 and gridMap.Length. The new grid becomes
	/// the ScrollRect content, so scrolling moves it.
	/// </summary>
	private void LoadGridmap()
	{
		if (GameSetting.idRestaurant == 1)
		{
			this.gridMap1.SetActive(true);
			this.scrollrectMap.content = this.gridMap1.GetComponent<RectTransform>();
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gridMap[GameSetting.idRestaurant - 1], Vector3.one, Quaternion.identity);
		gameObject.transform.parent = GameObject.Find("Canvas/Map").transform;
		gameObject.transform.localScale = Vector3.one;
		gameObject.SetActive(true);
		RectTransform component = gameObject.GetComponent<RectTransform>();
		// The anchored x is half the grid's width. For example, a width of 6000 places it at 3000,
		// with y fixed at 384.
		component.anchoredPosition3D = new Vector3(component.sizeDelta.x / 2f, 384f, 0f);
		this.scrollrectMap.content = component;
	}

	/// <summary>
	/// The overlay is parented to this object at local origin with unit scale. Start calls this
	/// once per scene load.
	/// </summary>
	private void LoadTutorialMap()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.prefabTutorialMap, Vector3.one, Quaternion.identity);
		gameObject.transform.parent = base.transform;
		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Maps the level band to a scene index using the same band limits as LoadInfoGameplay. For
	/// example, Num_Levels 75 lies in 71..100 and loads scene 10, and 221 or above loads scene 20.
	/// LevelScreen.SetData runs before the scene change.
	/// </summary>
	public void ScreenUpgrade()
	{
		LevelScreen.SetData();
		if (GameSetting.Num_Levels < 16)
		{
			this.loadingDay(base.transform.root, 0, 4);
		}
		else if (GameSetting.Num_Levels < 41)
		{
			this.loadingDay(base.transform.root, 0, 6);
		}
		else if (GameSetting.Num_Levels < 71)
		{
			this.loadingDay(base.transform.root, 0, 8);
		}
		else if (GameSetting.Num_Levels < 101)
		{
			this.loadingDay(base.transform.root, 0, 10);
		}
		else if (GameSetting.Num_Levels < 131)
		{
			this.loadingDay(base.transform.root, 0, 12);
		}
		else if (GameSetting.Num_Levels < 161)
		{
			this.loadingDay(base.transform.root, 0, 14);
		}
		else if (GameSetting.Num_Levels < 191)
		{
			this.loadingDay(base.transform.root, 0, 16);
		}
		else if (GameSetting.Num_Levels < 221)
		{
			this.loadingDay(base.transform.root, 0, 18);
		}
		else
		{
			this.loadingDay(base.transform.root, 0, 20);
		}
		SoundManager.instance.SoundButtonClick();
	}

	/// <summary>
	/// Always loads scene 6, after LevelScreen.SetDataCakeShop.
	/// </summary>
	public void ScreenUpgrade1()
	{
		LevelScreen.SetDataCakeShop();
		this.loadingDay(base.transform.root, 0, 6);
		SoundManager.instance.SoundButtonClick();
	}

	/// <summary>
	/// Opens `_conn` on the game database. If the file is missing at the local path, it is first
	/// copied from the packaged assets. A file named by PATH_DATABASE1_1_7 is preferred when it
	/// exists.
	/// </summary>
	public void ConnectDB()
	{
		try
		{
			if (Application.platform != RuntimePlatform.Android)
			{
				this.path = Application.dataPath + "/" + GameConstan.dataName;
			}
			else
			{
				this.path = Application.persistentDataPath + "/" + GameConstan.dataName;
			}
			if (!System.IO.File.Exists(this.path))
			{
				// The loop spins until the WWW request finishes, so the calling thread is held for
				// the whole read.
				WWW wWW = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
				while (!wWW.isDone)
				{
				}
				System.IO.File.WriteAllBytes(this.path, wWW.bytes);
			}
			if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
			{
				this._conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
			}
			else
			{
                this._conn = new SqliteConnection("URI=file:" + this.path);
            }
			this._conn.Open();
		}
		catch (Exception ex)
		{
			UnityEngine.Debug.Log(ex.ToString());
		}
	}

	/// <summary>
	/// Loads one level's gameplay row into GameSetting, then its menu row through LoadFood on the
	/// same open connection. The table is chosen by GameSetting.Num_Levels, while LoadFood chooses
	/// by idLevels. With several matching rows the last one wins, and with none GameSetting keeps
	/// its previous values.
	/// </summary>
	public void LoadInfoGameplay(int idLevels)
	{
		
		GameData.CallDBExactly();
		if (GameSetting.Num_Levels < 16)
		{
			this.tableSelect = "GamePlayBurger";
		}
		else if (GameSetting.Num_Levels < 41)
		{
			this.tableSelect = "GamePlayCakeShop";
		}
		else if (GameSetting.Num_Levels < 71)
		{
			this.tableSelect = "GamePlayMexican";
		}
		else if (GameSetting.Num_Levels < 101)
		{
			this.tableSelect = "GamePlayDonut";
		}
		else if (GameSetting.Num_Levels < 131)
		{
			this.tableSelect = "GamePlaySubway";
		}
		else if (GameSetting.Num_Levels < 161)
		{
			this.tableSelect = "GamePlaySushi";
		}
		else if (GameSetting.Num_Levels < 191)
		{
			this.tableSelect = "GamePlayPizza";
		}
		else if (GameSetting.Num_Levels < 221)
		{
			this.tableSelect = "GamePlaySeafood";
		}
		else
		{
			this.tableSelect = "GamePlayIceCream";
		}
		this.ConnectDB();
		// The level and class values are concatenated into the SQL text inside quotes.
		string cmdText = string.Concat(new object[]
		{
			"select * from ",
			this.tableSelect,
			" where LEVEL ='",
			idLevels,
			"'and Class ='",
			GameSetting.Num_Class,
			"'"
		});
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			GameSetting.isFinish = this._reader.GetInt32(2);
			GameSetting.TIME_LEVEL = this._reader.GetInt32(4);
			GameSetting.CUS_NUM = this._reader.GetInt32(5);
			GameSetting.STAR1 = this._reader.GetInt32(6);
			GameSetting.TIME_CUS = (int)this._reader.GetFloat(9);
			GameSetting.NUM_FOOD = this._reader.GetInt32(10);
			GameSetting.FoodID1 = this._reader.GetInt32(11);
			GameSetting.FoodID2 = this._reader.GetInt32(12);
			GameSetting.FoodID3 = this._reader.GetInt32(13);
			GameSetting.PercentTimeBar = this._reader.GetInt32(14);
			GameSetting.ListTimeCusRandom = new float[]
			{
				this._reader.GetFloat(7),
				this._reader.GetFloat(8)
			};
			GameSetting.hardLevel = this._reader.GetInt32(3);
			if (!GameSetting.LevelCoin())
			{
				// For non-coin levels, the customer time is scaled by 100 / PercentTimeBar. For
				// example, TIME_CUS 20 with PercentTimeBar 80 becomes 25.
				GameSetting.TIME_CUS = (int)((float)GameSetting.TIME_CUS * 100f / (float)GameSetting.PercentTimeBar);
			}
		}
		// LoadFood runs before the connection closes because the LoadFood* methods use `_conn`
		// without opening it. They also replace `_reader`, so the Close below closes the menu
		// reader.
		this.LoadFood(idLevels);
		this._reader.Close();
		this._conn.Close();
	}

	/// <summary>
	/// Turns the spin count into an item name through onGetColumn and reads that item's PriceGem.
	/// For example, spinTime 3 looks up "TryAgain". With no matching row, the previous `gtri` is
	/// returned.
	/// </summary>
	public int OnGetPriceSpin(int spinTime)
	{
		this.ConnectDB();
		string text = this.onGetColumn(spinTime);
		string cmdText = "SELECT PriceGem FROM SpinWheel WHERE Item=@item";
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._cmd.Parameters.AddWithValue("@item", text);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			this.gtri = this._reader.GetInt32(0);
		}
		this._reader.Close();
		this._conn.Close();
		return this.gtri;
	}

	/// <summary>
	/// Values 1..9 map to item names, and any other value, including 0 and negatives, falls back to
	/// "Coins".
	/// </summary>
	public string onGetColumn(int timesSpin)
	{
		switch (timesSpin)
		{
		case 1:
			return "Coins";
		case 2:
			return "Gems";
		case 3:
			return "TryAgain";
		case 4:
			return "Teflon";
		case 5:
			return "EcoBooster";
		case 6:
			return "InstantCook";
		case 7:
			return "Heart";
		case 8:
			return "FreeSpin";
		case 9:
			return "Get1Gem";
		default:
			return "Coins";
		}
	}

	/// <summary>
	/// Reads one SpinWheel row. Column 2 goes into `gtri` and is returned, and column 4 is stored
	/// as that item's probability in SpinWheel. An unknown item name stores nothing. With no row, 0
	/// is stored and the previous `gtri` is returned.
	/// </summary>
	public int OnGetRewardItem(string itemType)
	{
		int result = 0;
		this.ConnectDB();
		string cmdText = "select * from SpinWheel where Item=@item";
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._cmd.Parameters.AddWithValue("@item", itemType);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			this.gtri = this._reader.GetInt32(2);
			result = this._reader.GetInt32(4);
		}
		this._reader.Close();
		this._conn.Close();
		switch (itemType)
		{
		case "Coins":
			SpinWheel.percent_kCoins = result;
			break;
		case "Gems":
			SpinWheel.percent_kGems = result;
			break;
		case "TryAgain":
			SpinWheel.percent_kTryAgain = result;
			break;
		case "Teflon":
			SpinWheel.percent_kTeflon = result;
			break;
		case "EcoBooster":
			SpinWheel.percent_kEco = result;
			break;
		case "InstantCook":
			SpinWheel.percent_kInstant = result;
			break;
		case "Heart":
			SpinWheel.percent_kHeart = result;
			break;
		case "FreeSpin":
			SpinWheel.percent_kFreeSpin = result;
			break;
		case "Get1Gem":
			SpinWheel.percent_kGet1Gem = result;
			break;
		}
		return this.gtri;
	}

	/// <summary>
	/// Returns column 4 of the item's row without storing it anywhere. With no row, the previous
	/// `gtri` is returned.
	/// </summary>
	public int OnGetProbability(string itemType)
	{
		this.ConnectDB();
		string cmdText = "select * from SpinWheel where Item=@item";
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._cmd.Parameters.AddWithValue("@item", itemType);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			this.gtri = this._reader.GetInt32(4);
		}
		this._reader.Close();
		this._conn.Close();
		return this.gtri;
	}

	/// <summary>
	/// Dispatches by level band to the matching menu loader. The helper numbers do not follow band
	/// order, for example 16..40 uses LoadFood8 and 191..220 uses LoadFood5. Every helper expects
	/// `_conn` to be open already.
	/// </summary>
	public void LoadFood(int idLevels)
	{
		if (idLevels < 16)
		{
			this.LoadFood1(idLevels);
		}
		else if (idLevels >= 16 && idLevels < 41)
		{
			this.LoadFood8(idLevels);
		}
		else if (idLevels >= 41 && idLevels < 71)
		{
			this.LoadFood2(idLevels);
		}
		else if (idLevels >= 71 && idLevels < 101)
		{
			this.LoadFood3(idLevels);
		}
		else if (idLevels >= 101 && idLevels < 131)
		{
			this.LoadFood7(idLevels);
		}
		else if (idLevels >= 131 && idLevels < 161)
		{
			this.LoadFood4(idLevels);
		}
		else if (idLevels >= 161 && idLevels < 191)
		{
			this.LoadFood6(idLevels);
		}
		else if (idLevels >= 191 && idLevels < 221)
		{
			this.LoadFood5(idLevels);
		}
		else
		{
			this.LoadFood9(idLevels);
		}
	}

	/// <summary>
	/// Does nothing while IndexFood.isCall is false, leaving the previous lists in place. Otherwise
	/// the per-item maximums are read from fixed column positions.
	/// </summary>
	private void LoadFood1(int idLevels)
	{
		if (!IndexFood.isCall)
		{
			return;
		}
		IndexFood.listOrderFood = new List<int>();
		string cmdText = string.Concat(new object[]
		{
			"select * from MenuBurger where Level='",
			idLevels,
			"' and Class=",
			GameSetting.Num_Class
		});
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			IndexFood.maxBurger = this._reader.GetInt32(3);
			IndexFood.maxBurger1 = this._reader.GetInt32(4);
			IndexFood.maxBurger2 = this._reader.GetInt32(5);
			IndexFood.maxBurger3 = this._reader.GetInt32(6);
			IndexFood.maxBurger4 = this._reader.GetInt32(7);
			IndexFood.maxBurger5 = this._reader.GetInt32(8);
			IndexFood.maxCoca = this._reader.GetInt32(9);
			// Each count column becomes that many copies of an order id, where column i gives id i
			// - 10. For example, column 11 = 2 and column 13 = 1 produce [1, 1, 3]. Ids come out
			// grouped in ascending order.
			for (int i = 11; i < 18; i++)
			{
				if (this._reader.GetInt32(i) > 0)
				{
					for (int j = 0; j < this._reader.GetInt32(i); j++)
					{
						IndexFood.listOrderFood.Add(i - 10);
					}
				}
			}
		}
		// A separate copy of the order list is kept in listOrderFoodSave.
		IndexFood.listOrderFoodSave = new List<int>();
		for (int k = 0; k < IndexFood.listOrderFood.Count; k++)
		{
			IndexFood.listOrderFoodSave.Add(IndexFood.listOrderFood[k]);
		}
	}

	/// <summary>
	/// Same pattern for the Mexican menu. Columns 6 and 17 are not read.
	/// </summary>
	private void LoadFood2(int idLevels)
	{
		if (!IndexFood2.isCall)
		{
			return;
		}
		IndexFood2.listOrderFood = new List<int>();
		string cmdText = string.Concat(new object[]
		{
			"select * from MenuMexican where Level='",
			idLevels,
			"' and Class=",
			GameSetting.Num_Class
		});
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			IndexFood2.maxBurrito = this._reader.GetInt32(3);
			IndexFood2.maxBurrito1 = this._reader.GetInt32(4);
			IndexFood2.maxBurrito2 = this._reader.GetInt32(5);
			IndexFood2.maxTaco = this._reader.GetInt32(7);
			IndexFood2.maxTaco1 = this._reader.GetInt32(8);
			IndexFood2.maxTaco2 = this._reader.GetInt32(9);
			IndexFood2.maxTaco3 = this._reader.GetInt32(10);
			IndexFood2.maxTaco4 = this._reader.GetInt32(11);
			IndexFood2.maxTaco5 = this._reader.GetInt32(12);
			IndexFood2.maxTaco6 = this._reader.GetInt32(13);
			IndexFood2.maxTaco7 = this._reader.GetInt32(14);
			IndexFood2.maxCoca = this._reader.GetInt32(16);
			IndexFood2.maxGuacamol = this._reader.GetInt32(15);
			// Columns 18..36 give order ids 1..19.
			for (int i = 18; i < 37; i++)
			{
				if (this._reader.GetInt32(i) > 0)
				{
					for (int j = 0; j < this._reader.GetInt32(i); j++)
					{
						IndexFood2.listOrderFood.Add(i - 17);
					}
				}
			}
		}
		IndexFood2.listOrderFoodSave = new List<int>();
		for (int k = 0; k < IndexFood2.listOrderFood.Count; k++)
		{
			IndexFood2.listOrderFoodSave.Add(IndexFood2.listOrderFood[k]);
		}
	}

	private void LoadFood3(int idLevels)
	{
		if (!IndexFood3.isCall)
		{
			return;
		}
		IndexFood3.listOrderFood = new List<int>();
		string cmdText = string.Concat(new object[]
		{
			"select * from MenuDonut where Level='",
			idLevels,
			"' and Class=",
			GameSetting.Num_Class
		});
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			// Vanilla values start at column 3 and chocolate at column 9, both counted with the
			// vanilla array length. So ArrayMaxChocolate must be at least as long as
			// ArrayMaxVanilla.
			for (int i = 0; i < IndexFood3.ArrayMaxVanilla.Length; i++)
			{
				IndexFood3.ArrayMaxVanilla[i] = this._reader.GetInt32(i + 3);
				IndexFood3.ArrayMaxChocolate[i] = this._reader.GetInt32(i + 9);
			}
			IndexFood3.maxHole = this._reader.GetInt32(15);
			IndexFood3.maxCoffe = this._reader.GetInt32(16);
			// Columns 18..36 give order ids 1..19.
			for (int i = 18; i < 37; i++)
			{
				if (this._reader.GetInt32(i) > 0)
				{
					for (int j = 0; j < this._reader.GetInt32(i); j++)
					{
						IndexFood3.listOrderFood.Add(i - 17);
					}
				}
			}
		}
		IndexFood3.listOrderFoodSave = new List<int>();
		for (int k = 0; k < IndexFood3.listOrderFood.Count; k++)
		{
			IndexFood3.listOrderFoodSave.Add(IndexFood3.listOrderFood[k]);
		}
	}

	/// <summary>
	/// Same pattern for the sushi menu. Column 20 is not read.
	/// </summary>
	private void LoadFood4(int idLevels)
	{
		if (!IndexFood4.isCall)
		{
			return;
		}
		IndexFood4.listOrderFood = new List<int>();
		string cmdText = string.Concat(new object[]
		{
			"select * from MenuSushi where Level='",
			idLevels,
			"' and Class=",
			GameSetting.Num_Class
		});
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			IndexFood4.maxSushi = this._reader.GetInt32(3);
			IndexFood4.maxSushi1 = this._reader.GetInt32(4);
			IndexFood4.maxSushi2 = this._reader.GetInt32(5);
			IndexFood4.maxSushi3 = this._reader.GetInt32(6);
			IndexFood4.maxSushi4 = this._reader.GetInt32(7);
			IndexFood4.maxSushi5 = this._reader.GetInt32(8);
			IndexFood4.maxSushi6 = this._reader.GetInt32(9);
			IndexFood4.maxSushi7 = this._reader.GetInt32(10);
			IndexFood4.maxSushi8 = this._reader.GetInt32(11);
			IndexFood4.maxSushi9 = this._reader.GetInt32(12);
			IndexFood4.maxSushi10 = this._reader.GetInt32(13);
			IndexFood4.maxSushi11 = this._reader.GetInt32(14);
			IndexFood4.maxSushi12 = this._reader.GetInt32(15);
			IndexFood4.maxSushi13 = this._reader.GetInt32(16);
			IndexFood4.maxSushi14 = this._reader.GetInt32(17);
			IndexFood4.maxSushi15 = this._reader.GetInt32(18);
			IndexFood4.maxSushi16 = this._reader.GetInt32(19);
			IndexFood4.maxSoup = this._reader.GetInt32(21);
			IndexFood4.maxSoup1 = this._reader.GetInt32(22);
			IndexFood4.maxSoup2 = this._reader.GetInt32(23);
			IndexFood4.maxTea = this._reader.GetInt32(24);
			// Columns 25..36 give order ids 1..12.
			for (int i = 25; i < 37; i++)
			{
				if (this._reader.GetInt32(i) > 0)
				{
					for (int j = 0; j < this._reader.GetInt32(i); j++)
					{
						IndexFood4.listOrderFood.Add(i - 24);
					}
				}
			}
		}
		IndexFood4.listOrderFoodSave = new List<int>();
		for (int k = 0; k < IndexFood4.listOrderFood.Count; k++)
		{
			IndexFood4.listOrderFoodSave.Add(IndexFood4.listOrderFood[k]);
		}
	}

	/// <summary>
	/// The seafood menu fills IndexFood1, not IndexFood5. Column 8 is not read.
	/// </summary>
	private void LoadFood5(int idLevels)
	{
		if (!IndexFood1.isCall)
		{
			return;
		}
		IndexFood1.listOrderFood = new List<int>();
		string cmdText = string.Concat(new object[]
		{
			"select * from MenuSeafood where Level='",
			idLevels,
			"' and Class=",
			GameSetting.Num_Class
		});
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			IndexFood1.maxFish = this._reader.GetInt32(3);
			IndexFood1.maxFish1 = this._reader.GetInt32(4);
			IndexFood1.maxFish2 = this._reader.GetInt32(5);
			IndexFood1.maxFish3 = this._reader.GetInt32(6);
			IndexFood1.maxFish4 = this._reader.GetInt32(7);
			IndexFood1.maxShrimp = this._reader.GetInt32(9);
			IndexFood1.maxShrimp1 = this._reader.GetInt32(10);
			IndexFood1.maxShrimp2 = this._reader.GetInt32(11);
			IndexFood1.maxShrimp3 = this._reader.GetInt32(12);
			IndexFood1.maxShrimp4 = this._reader.GetInt32(13);
			IndexFood1.maxCoca = this._reader.GetInt32(14);
			IndexFood1.maxSoup = this._reader.GetInt32(15);
			// Columns 17..34 give order ids 1..18.
			for (int i = 17; i < 35; i++)
			{
				if (this._reader.GetInt32(i) > 0)
				{
					for (int j = 0; j < this._reader.GetInt32(i); j++)
					{
						IndexFood1.listOrderFood.Add(i - 16);
					}
				}
			}
		}
		IndexFood1.listOrderFoodSave = new List<int>();
		for (int k = 0; k < IndexFood1.listOrderFood.Count; k++)
		{
			IndexFood1.listOrderFoodSave.Add(IndexFood1.listOrderFood[k]);
		}
	}

	private void LoadFood6(int idLevels)
	{
		if (!IndexFood6.isCall)
		{
			return;
		}
		IndexFood6.listOrderFood = new List<int>();
		string cmdText = string.Concat(new object[]
		{
			"select * from MenuPizza where Level='",
			idLevels,
			"' and Class=",
			GameSetting.Num_Class
		});
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			IndexFood6.maxPizza = this._reader.GetInt32(3);
			IndexFood6.maxPizza1 = this._reader.GetInt32(4);
			IndexFood6.maxPizza2 = this._reader.GetInt32(5);
			IndexFood6.maxPizza3 = this._reader.GetInt32(6);
			IndexFood6.maxPizza4 = this._reader.GetInt32(7);
			IndexFood6.maxPizza5 = this._reader.GetInt32(8);
			IndexFood6.maxPizza6 = this._reader.GetInt32(9);
			IndexFood6.maxPizza7 = this._reader.GetInt32(10);
			IndexFood6.maxPizza8 = this._reader.GetInt32(11);
			IndexFood6.maxPizza9 = this._reader.GetInt32(12);
			IndexFood6.maxPizza10 = this._reader.GetInt32(13);
			IndexFood6.maxPizza11 = this._reader.GetInt32(14);
			IndexFood6.maxPizza12 = this._reader.GetInt32(15);
			IndexFood6.maxCoca = this._reader.GetInt32(16);
			IndexFood6.maxChicken = this._reader.GetInt32(17);
			// Columns 19..33 give order ids 1..15.
			for (int i = 19; i < 34; i++)
			{
				if (this._reader.GetInt32(i) > 0)
				{
					for (int j = 0; j < this._reader.GetInt32(i); j++)
					{
						IndexFood6.listOrderFood.Add(i - 18);
					}
				}
			}
		}
		IndexFood6.listOrderFoodSave = new List<int>();
		for (int k = 0; k < IndexFood6.listOrderFood.Count; k++)
		{
			IndexFood6.listOrderFoodSave.Add(IndexFood6.listOrderFood[k]);
		}
	}

	private void LoadFood7(int idLevels)
	{
		if (!IndexFood7.isCall)
		{
			return;
		}
		IndexFood7.listOrderFood = new List<int>();
		string cmdText = string.Concat(new object[]
		{
			"select * from MenuSubway where Level='",
			idLevels,
			"' and Class=",
			GameSetting.Num_Class
		});
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			IndexFood7.maxSubway = this._reader.GetInt32(3);
			IndexFood7.maxSubway1 = this._reader.GetInt32(4);
			IndexFood7.maxSubway2 = this._reader.GetInt32(5);
			IndexFood7.maxSubway3 = this._reader.GetInt32(6);
			IndexFood7.maxSubway4 = this._reader.GetInt32(7);
			IndexFood7.maxSubway5 = this._reader.GetInt32(8);
			IndexFood7.maxSubway6 = this._reader.GetInt32(9);
			IndexFood7.maxSubway7 = this._reader.GetInt32(10);
			IndexFood7.maxCoca = this._reader.GetInt32(11);
			IndexFood7.maxDonut = this._reader.GetInt32(12);
			IndexFood7.maxSoup = this._reader.GetInt32(13);
			// Columns 15..35 give order ids 1..21.
			for (int i = 15; i < 36; i++)
			{
				if (this._reader.GetInt32(i) > 0)
				{
					for (int j = 0; j < this._reader.GetInt32(i); j++)
					{
						IndexFood7.listOrderFood.Add(i - 14);
					}
				}
			}
		}
		IndexFood7.listOrderFoodSave = new List<int>();
		for (int k = 0; k < IndexFood7.listOrderFood.Count; k++)
		{
			IndexFood7.listOrderFoodSave.Add(IndexFood7.listOrderFood[k]);
		}
	}

	private void LoadFood8(int idLevels)
	{
		if (!IndexFood8.isCall)
		{
			return;
		}
		IndexFood8.listOrderFood = new List<int>();
		string cmdText = string.Concat(new object[]
		{
			"select * from MenuCakeShop where Level='",
			idLevels,
			"' and Class=",
			GameSetting.Num_Class
		});
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			// Cake maximums start at column 3, one column per entry of ArrayMaxCake.
			for (int i = 0; i < IndexFood8.ArrayMaxCake.Length; i++)
			{
				IndexFood8.ArrayMaxCake[i] = this._reader.GetInt32(i + 3);
			}
			IndexFood8.maxCanolli = this._reader.GetInt32(16);
			IndexFood8.maxCream = this._reader.GetInt32(17);
			// Columns 19..34 give order ids 1..16.
			for (int i = 19; i < 35; i++)
			{
				if (this._reader.GetInt32(i) > 0)
				{
					for (int j = 0; j < this._reader.GetInt32(i); j++)
					{
						IndexFood8.listOrderFood.Add(i - 18);
					}
				}
			}
		}
		IndexFood8.listOrderFoodSave = new List<int>();
		for (int k = 0; k < IndexFood8.listOrderFood.Count; k++)
		{
			IndexFood8.listOrderFoodSave.Add(IndexFood8.listOrderFood[k]);
		}
	}

	private void LoadFood9(int idLevels)
	{
		if (!IndexFood9.isCall)
		{
			return;
		}
		// Unlike the other loaders, this one resets IndexFood9's random state before rebuilding
		// the order list.
		IndexFood9.ResetRandom();
		IndexFood9.listOrderFood = new List<int>();
		string cmdText = string.Concat(new object[]
		{
			"select * from MenuIceCream where Level='",
			idLevels,
			"' and Class=",
			GameSetting.Num_Class
		});
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			for (int i = 0; i < IndexFood9.ArrayMaxWaffle.Length; i++)
			{
				IndexFood9.ArrayMaxWaffle[i] = this._reader.GetInt32(i + 3);
			}
			for (int i = 0; i < IndexFood9.ArrayMaxCookie.Length; i++)
			{
				IndexFood9.ArrayMaxCookie[i] = this._reader.GetInt32(i + 8);
			}
			IndexFood9.maxBeer = this._reader.GetInt32(12);
			// Columns 14..29 give order ids 1..16.
			for (int i = 14; i < 30; i++)
			{
				if (this._reader.GetInt32(i) > 0)
				{
					for (int j = 0; j < this._reader.GetInt32(i); j++)
					{
						IndexFood9.listOrderFood.Add(i - 13);
					}
				}
			}
		}
		IndexFood9.listOrderFoodSave = new List<int>();
		for (int k = 0; k < IndexFood9.listOrderFood.Count; k++)
		{
			IndexFood9.listOrderFoodSave.Add(IndexFood9.listOrderFood[k]);
		}
	}

	/// <summary>
	/// Reads column 2 of the UpgradeBurger row for a product and rank into `gtri`. With no row,
	/// `gtri` keeps its previous value.
	/// </summary>
	public void LoadDataUpgrade(int id, int index)
	{
		this.ConnectDB();
		string cmdText = string.Concat(new object[]
		{
			"select * from UpgradeBurger where IdProduct='",
			id,
			"' and Rank='",
			index,
			"'"
		});
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			this.gtri = this._reader.GetInt32(2);
		}
		this._reader.Close();
		this._conn.Close();
	}

	/// <summary>
	/// Returns the value LoadDataUpgrade just left in `gtri`.
	/// </summary>
	public int TimerCook(int id, int index)
	{
		this.LoadDataUpgrade(id, index);
		return this.gtri;
	}

	/// <summary>
	/// Reads the ad delay and ad count from the Level 1 row of SingleParams. LoadValueParFromDB
	/// reads the same row plus the combo settings.
	/// </summary>
	public void LoadTimesAds()
	{
		this.ConnectDB();
		string cmdText = "select * from SingleParams where Level=1";
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			this.CurResultNumber = this._reader.GetInt32(0);
			GameSetting.timeDelayWatchAds = this._reader.GetInt32(4);
			GameSetting.NumberWatchAds = this._reader.GetInt32(5);
		}
		this._reader.Close();
		this._conn.Close();
	}

	/// <summary>
	/// Returns column 1 of the item's SpinWheel row. Compare OnGetRewardItem, which returns column
	/// 2, and OnGetProbability, which returns column 4.
	/// </summary>
	public int LoadWheelProb(string itemType)
	{
		this.ConnectDB();
		string cmdText = "select * from SpinWheel where Item=@item";
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._cmd.Parameters.AddWithValue("@item", itemType);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			this.gtri = this._reader.GetInt32(1);
		}
		this._reader.Close();
		this._conn.Close();
		return this.gtri;
	}

	private void LoadValueParFromDB()
	{
		this.ConnectDB();
		string cmdText = "select * from SingleParams where Level=1";
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			GameSetting.timeCoutCombo = this._reader.GetFloat(2);
			GameSetting.rewardCombo3 = this._reader.GetInt32(6);
			GameSetting.rewardCombo4 = this._reader.GetInt32(7);
			GameSetting.rewardCombo5 = this._reader.GetInt32(8);
			this.CurResultNumber = this._reader.GetInt32(0);
			GameSetting.timeDelayWatchAds = this._reader.GetInt32(4);
			GameSetting.NumberWatchAds = this._reader.GetInt32(5);
		}
		this._reader.Close();
		this._conn.Close();
	}

	/// <summary>
	/// Reads the coming-soon click count from the Level 2 row of SingleParams.
	/// </summary>
	public void loadValueClickSoon()
	{
		this.ConnectDB();
		string cmdText = "select * from SingleParams where Level=2";
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			GameConstan.num_click_comingSoon = this._reader.GetInt32(5);
		}
		this._conn.Close();
	}

	/// <summary>
	/// Sets the coin and gem prices for the named pack. With no match, the earlier prices stay.
	/// </summary>
	public void LoadFriceFromDB(string Name)
	{
		this.ConnectDB();
		string cmdText = "select * from CoinsGems where Pack=@pack";
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._cmd.Parameters.AddWithValue("@pack", Name);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			GameSetting.Price_Coin = this._reader.GetInt32(1);
			GameSetting.Price_Gem = this._reader.GetInt32(2);
		}
		this._reader.Close();
		this._conn.Close();
	}

	/// <summary>
	/// Shows the loading prefab under Canvas and waits `time` seconds. It then starts an async
	/// load, hands the operation to LoadingAnimation, and yields one frame at a time until the load
	/// is done.
	/// </summary>
	private IEnumerator LoadNewScene(int time, int idScene)
	{
		GameObject loading = UnityEngine.Object.Instantiate(Resources.Load("Prefab/loading")) as GameObject;
		loading.transform.parent = GameObject.Find("Canvas").transform;
		loading.transform.localPosition = Vector3.zero;
		loading.transform.localScale = Vector3.one;
		yield return new WaitForSeconds((float)time);
		AsyncOperation async = SceneManager.LoadSceneAsync(idScene);
		loading.GetComponentInChildren<LoadingAnimation>().async = async;
		while (!async.isDone)
		{
			yield return null;
		}
		yield break;
	}

	/// <summary>
	/// Only nextScene is used. The transform and animation time are ignored.
	/// </summary>
	public void loadingDay(Transform transform, int timeAnimation, int nextScene)
	{
		GameSupportUI.OnLoadNextScene(nextScene);
	}

	public void MapScroll()
	{
	}

	public void OnLimitScrollMap()
	{
	}

	private void LoadValueForPromoFromDB(string deviceId)
	{
		// Without a stored promo database file there is no lookup, so havePromote stays false.
		if (!PlayerPrefs.HasKey("PATH_DATABASE_PROMOTE") || !System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE_PROMOTE")))
		{
			return;
		}
		// An empty device id is replaced by the stored promo code, when one is saved.
		if (deviceId == string.Empty && PlayerPrefs.HasKey("KeyPromocode"))
		{
			deviceId = PlayerPrefs.GetString("KeyPromocode");
		}
		ModelReward modelReward = new ModelReward();
		string uID = string.Empty;
		this.ConnectDBPromote();
		string cmdText = "select * from AddGemsAndCoins where deviceId=@deviceId";
		this._cmd = new SqliteCommand(cmdText, this._conn);
		this._cmd.Parameters.AddWithValue("@deviceId", deviceId);
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			// The last matching row wins. Column 3 is the row's unique id, which decides whether a
			// popup is shown.
			uID = this._reader.GetString(3);
			modelReward.coin = this._reader.GetInt32(1);
			modelReward.whisk = this._reader.GetInt32(2);
			// Tables with more than 4 columns also carry the boost and heart rewards, read up to
			// column 10, so they need at least 11 columns. Tables with more than 11 columns add
			// tickets.
			if (this._reader.FieldCount > 4)
			{
				modelReward.boostIce = this._reader.GetInt32(4);
				modelReward.boostCake = this._reader.GetInt32(5);
				modelReward.boostServe = this._reader.GetInt32(6);
				modelReward.boostPan = this._reader.GetInt32(7);
				modelReward.boostX2 = this._reader.GetInt32(8);
				modelReward.boostTime = this._reader.GetInt32(9);
				modelReward.infiniteHeart = this._reader.GetInt32(10);
			}
			if (this._reader.FieldCount > 11)
			{
				modelReward.tickets = this._reader.GetInt32(11);
			}
		}
		this._reader.Close();
		this._conn.Close();
		this.CheckAndUpdatePromoReward(modelReward, uID);
	}

	/// <summary>
	/// A popup is shown only when a row was found and its id differs from PRC_UQID. If PRC_UQID
	/// already equals the row's id, nothing happens and havePromote stays false.
	/// </summary>
	private void CheckAndUpdatePromoReward(ModelReward modelReward, string uID)
	{
		if (uID != string.Empty)
		{
			string @string = PlayerPrefs.GetString("PRC_UQID", string.Empty);
			if (uID != @string)
			{
				this.ShowPopupPromote(modelReward, uID);
				this.havePromote = true;
			}
		}
	}

	/// <summary>
	/// The unique id and reward are handed to RewardPromote before the popup is placed at the
	/// centre of Canvas.
	/// </summary>
	private void ShowPopupPromote(ModelReward modelReward, string unique)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(Resources.Load("Prefab/Map/PopPromote") as GameObject);
		RewardPromote component = gameObject.GetComponent<RewardPromote>();
		component.keySave = unique;
		component.modelReward = modelReward;
		gameObject.transform.parent = GameObject.Find("Canvas").transform;
		gameObject.SetActive(true);
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Opens the promo database only when its stored path points to an existing file. Otherwise
	/// `_conn` is left unchanged, and errors are only logged.
	/// </summary>
	private void ConnectDBPromote()
	{
		try
		{
			if (PlayerPrefs.HasKey("PATH_DATABASE_PROMOTE") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE_PROMOTE")))
			{
				this._conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE_PROMOTE"));
				this._conn.Open();
			}
		}
		catch (Exception ex)
		{
			UnityEngine.Debug.Log(ex.ToString());
		}
	}

	public bool CanShowAcheivementAlert()
	{
		return this.listAchievementAlert.Count != 0;
	}

	/// <summary>
	/// Shows the newest achievement alert if its key is missing. An already-seen item stays in the
	/// list, and nothing else happens.
	/// </summary>
	public void OnCheckShowAchievementPopup()
	{
		if (this.listAchievementAlert.Count > 0)
		{
			AchievementItem achievementItem = this.listAchievementAlert[this.listAchievementAlert.Count - 1];
			if (!PlayerPrefs.HasKey("AchievementAlert" + achievementItem.archivnetType + achievementItem.levelComplete))
			{
				this.OnShowAchievementAlert(achievementItem);
				DataSyncUtils.SetInt("AchievementAlert" + achievementItem.archivnetType + achievementItem.levelComplete, 1);
				this.listAchievementAlert.Remove(achievementItem);
			}
		}
	}

	/// <summary>
	/// Like OnCheckShowAchievementPopup, but an empty list falls through to the level screen when
	/// fromUgrade is set.
	/// </summary>
	public void OnCheckShowAchievement()
	{
		if (this.listAchievementAlert.Count > 0)
		{
			AchievementItem achievementItem = this.listAchievementAlert[this.listAchievementAlert.Count - 1];
			if (!PlayerPrefs.HasKey("AchievementAlert" + achievementItem.archivnetType + achievementItem.levelComplete))
			{
				this.OnShowAchievementAlert(achievementItem);
				DataSyncUtils.SetInt("AchievementAlert" + achievementItem.archivnetType + achievementItem.levelComplete, 1);
				this.listAchievementAlert.Remove(achievementItem);
			}
		}
		else if (LoadData.fromUgrade)
		{
			this.CallLevelScreen();
		}
	}

	/// <summary>
	/// Marks every queued achievement as seen and empties the queue without showing any of them.
	/// </summary>
	public void onClearAchievementAlert()
	{
		if (this.listAchievementAlert.Count > 0)
		{
			for (int i = 0; i < this.listAchievementAlert.Count; i++)
			{
				DataSyncUtils.SetInt("AchievementAlert" + this.listAchievementAlert[i].archivnetType + this.listAchievementAlert[i].levelComplete, 1);
			}
			this.listAchievementAlert.Clear();
		}
	}

	public void OnShowAchievementAlert(AchievementItem achievementItem)
	{
		this.uiAchievementAlert.gameObject.SetActive(true);
		this.uiAchievementAlert.OnSetData(achievementItem);
	}

	public bool CanShowDailyGoalAlert()
	{
		return this.listDailyGoalAlert.Count != 0;
	}

	/// <summary>
	/// The list must not be empty; check CanShowDailyGoalAlert first, since index Count - 1 is used
	/// unchecked. The seen key is not checked here either.
	/// </summary>
	public void ShowDailyGoalAlert()
	{
		DailyItem dailyItem = this.listDailyGoalAlert[this.listDailyGoalAlert.Count - 1];
		this.OnShowDailyGoalAlert(dailyItem);
		DataSyncUtils.SetInt("DailyGoalAlert" + dailyItem.dailyType, 1);
		this.listDailyGoalAlert.Remove(dailyItem);
	}

	/// <summary>
	/// Chain order: the newest daily goal, then achievements, then the level screen when fromUgrade
	/// is set. An already-seen daily goal stops the chain with nothing shown.
	/// </summary>
	public void OnCheckShowDailyGoal()
	{
		if (this.listDailyGoalAlert.Count > 0)
		{
			DailyItem dailyItem = this.listDailyGoalAlert[this.listDailyGoalAlert.Count - 1];
			if (!PlayerPrefs.HasKey("DailyGoalAlert" + dailyItem.dailyType))
			{
				this.OnShowDailyGoalAlert(dailyItem);
				DataSyncUtils.SetInt("DailyGoalAlert" + dailyItem.dailyType, 1);
				this.listDailyGoalAlert.Remove(dailyItem);
			}
		}
		else if (this.CanShowAcheivementAlert())
		{
			this.OnCheckShowAchievement();
		}
		else if (LoadData.fromUgrade)
		{
			this.CallLevelScreen();
		}
	}

	/// <summary>
	/// Marks every queued daily goal as seen and empties the queue without showing any of them.
	/// </summary>
	public void onClearDailyGoalAlert()
	{
		if (this.listDailyGoalAlert.Count > 0)
		{
			for (int i = 0; i < this.listDailyGoalAlert.Count; i++)
			{
				DataSyncUtils.SetInt("DailyGoalAlert" + this.listDailyGoalAlert[i].dailyType, 1);
			}
			this.listDailyGoalAlert.Clear();
		}
	}

	public void OnShowDailyGoalAlert(DailyItem dailyItem)
	{
		this.uiDailyTaskAlert.gameObject.SetActive(true);
		this.uiDailyTaskAlert.OnSetData(dailyItem);
	}

	/// <summary>
	/// TimeLogin is written with DateTime.Now.ToString and read back with DateTime.Parse, so both
	/// depend on the current culture. A clock set earlier than the stored time shows nothing.
	/// </summary>
	public void ShowDailyBonus()
	{
		if (!PlayerPrefs.HasKey("TimeLogin"))
		{
			DataSyncUtils.SetString("TimeLogin", DateTime.Now.ToString());
			this._dailyBonus.gameObject.SetActive(true);
			this._dailyBonus.CurDay = 1;
			this._dailyBonus.ShowDailyBonus();
		}
		else
		{
			DateTime dateTime = DateTime.Parse(PlayerPrefs.GetString("TimeLogin"));
			DateTime dateTime2 = DateTime.Now;
			TimeSpan timeSpan = dateTime2-dateTime;
			if (timeSpan.TotalSeconds < 0.0)
			{
				return;
			}
			// For day count n from 2 to 6, a DailyBonus below n resets it to 0 and shows day 1,
			// while a DailyBonus of exactly n shows day n + 1. For example, n = 3 with DailyBonus
			// 3 shows day 4, with 2 it resets to day 1, and with 4 it shows nothing. A day count
			// of 0 shows nothing.
			int numberDay = GameSetting.GetNumberDay(dateTime, dateTime2);
			if (numberDay == 1)
			{
				// On day count 1, DailyBonus defaults to 1 here, so day 2 shows unless DailyBonus
				// is already 2 or more.
				if (PlayerPrefsX.GetInt("DailyBonus", 1) < 2)
				{
					this._dailyBonus.gameObject.SetActive(true);
					this._dailyBonus.CurDay = 2;
					this._dailyBonus.ShowDailyBonus();
				}
			}
			else if (numberDay == 2)
			{
				if (PlayerPrefs.GetInt("DailyBonus") < 2)
				{
					DataSyncUtils.SetInt("DailyBonus", 0);
					this._dailyBonus.gameObject.SetActive(true);
					this._dailyBonus.CurDay = 1;
					this._dailyBonus.ShowDailyBonus();
				}
				else if (PlayerPrefs.GetInt("DailyBonus") < 3)
				{
					this._dailyBonus.gameObject.SetActive(true);
					this._dailyBonus.CurDay = 3;
					this._dailyBonus.ShowDailyBonus();
				}
			}
			else if (numberDay == 3)
			{
				if (PlayerPrefs.GetInt("DailyBonus") < 3)
				{
					DataSyncUtils.SetInt("DailyBonus", 0);
					this._dailyBonus.gameObject.SetActive(true);
					this._dailyBonus.CurDay = 1;
					this._dailyBonus.ShowDailyBonus();
				}
				else if (PlayerPrefs.GetInt("DailyBonus") < 4)
				{
					this._dailyBonus.gameObject.SetActive(true);
					this._dailyBonus.CurDay = 4;
					this._dailyBonus.ShowDailyBonus();
				}
			}
			else if (numberDay == 4)
			{
				if (PlayerPrefs.GetInt("DailyBonus") < 4)
				{
					DataSyncUtils.SetInt("DailyBonus", 0);
					this._dailyBonus.gameObject.SetActive(true);
					this._dailyBonus.CurDay = 1;
					this._dailyBonus.ShowDailyBonus();
				}
				else if (PlayerPrefs.GetInt("DailyBonus") < 5)
				{
					this._dailyBonus.gameObject.SetActive(true);
					this._dailyBonus.CurDay = 5;
					this._dailyBonus.ShowDailyBonus();
				}
			}
			else if (numberDay == 5)
			{
				if (PlayerPrefs.GetInt("DailyBonus") < 5)
				{
					DataSyncUtils.SetInt("DailyBonus", 0);
					this._dailyBonus.gameObject.SetActive(true);
					this._dailyBonus.CurDay = 1;
					this._dailyBonus.ShowDailyBonus();
				}
				else if (PlayerPrefs.GetInt("DailyBonus") < 6)
				{
					this._dailyBonus.gameObject.SetActive(true);
					this._dailyBonus.CurDay = 6;
					this._dailyBonus.ShowDailyBonus();
				}
			}
			else if (numberDay == 6)
			{
				if (PlayerPrefs.GetInt("DailyBonus") < 6)
				{
					DataSyncUtils.SetInt("DailyBonus", 0);
					this._dailyBonus.gameObject.SetActive(true);
					this._dailyBonus.CurDay = 1;
					this._dailyBonus.ShowDailyBonus();
				}
				else if (PlayerPrefs.GetInt("DailyBonus") < 7)
				{
					this._dailyBonus.gameObject.SetActive(true);
					this._dailyBonus.CurDay = 7;
					this._dailyBonus.ShowDailyBonus();
				}
			}
			else if (numberDay > 6)
			{
				// After more than six days, the stored time is removed and day 1 is shown. The
				// next call then takes the first-login path again.
				DataSyncUtils.DeleteKey("TimeLogin");
				this._dailyBonus.gameObject.SetActive(true);
				this._dailyBonus.CurDay = 1;
				this._dailyBonus.ShowDailyBonus();
			}
		}
	}

    /// <summary>
    /// Returns true when no login time is stored, or when at least one day has passed without the
    /// clock going backwards. It ignores DailyBonus, so it can return true where ShowDailyBonus
    /// shows nothing, for example a day count of 1 with DailyBonus 2.
    /// </summary>
    public bool OnCheckAvailableDailyBonus()
	{
		if (!PlayerPrefs.HasKey("TimeLogin"))
		{
			return true;
		}
		DateTime dateTime = DateTime.Parse(PlayerPrefs.GetString("TimeLogin"));
		DateTime dateTime2 = DateTime.Now;
		TimeSpan timeSpan = dateTime2-dateTime;
		int numberDay = GameSetting.GetNumberDay(dateTime, dateTime2);
		if (timeSpan.TotalSeconds < 0.0)
		{
			return false;
		}
		if (numberDay > 0)
		{
			return true;
		}
		return false;
	}

    /// <summary>
    /// Checks each restaurant boundary in turn: saved level past the boundary, unlock boundary
    /// equal to it, and enough stars (45 for the first, 65 for the rest). The first match sets the
    /// next restaurant id and shows the unlock popup. For example, Levels 71, unlock 70 and 70
    /// stars select restaurant 4.
    /// </summary>
    private bool ShowUnlockRes()
	{
		bool result;
		if (PlayerPrefsX.GetInt("Levels", 1) > 40 && GameConstan.GetLevelUnlock() == 40 && GameConstan.GetStar() >= 45)
		{
			GameSetting.idRestaurant = 3;
			CanvasPopupMap.intance.ShowUnlockRes();
			result = true;
		}
		else if (PlayerPrefsX.GetInt("Levels", 1) > 70 && GameConstan.GetLevelUnlock() == 70 && GameConstan.GetStar() >= 65)
		{
			GameSetting.idRestaurant = 4;
			CanvasPopupMap.intance.ShowUnlockRes();
			result = true;
		}
		else if (PlayerPrefsX.GetInt("Levels", 1) > 100 && GameConstan.GetLevelUnlock() == 100 && GameConstan.GetStar() >= 65)
		{
			GameSetting.idRestaurant = 5;
			CanvasPopupMap.intance.ShowUnlockRes();
			result = true;
		}
		else if (PlayerPrefsX.GetInt("Levels", 1) > 130 && GameConstan.GetLevelUnlock() == 130 && GameConstan.GetStar() >= 65)
		{
			GameSetting.idRestaurant = 6;
			CanvasPopupMap.intance.ShowUnlockRes();
			result = true;
		}
		else if (PlayerPrefsX.GetInt("Levels", 1) > 160 && GameConstan.GetLevelUnlock() == 160 && GameConstan.GetStar() >= 65)
		{
			GameSetting.idRestaurant = 7;
			CanvasPopupMap.intance.ShowUnlockRes();
			result = true;
		}
		else if (PlayerPrefsX.GetInt("Levels", 1) > 190 && GameConstan.GetLevelUnlock() == 190 && GameConstan.GetStar() >= 65)
		{
			GameSetting.idRestaurant = 8;
			CanvasPopupMap.intance.ShowUnlockRes();
			result = true;
		}
		else if (PlayerPrefsX.GetInt("Levels", 1) > 220 && GameConstan.GetLevelUnlock() == 220 && GameConstan.GetStar() >= 65)
		{
			GameSetting.idRestaurant = 9;
			CanvasPopupMap.intance.ShowUnlockRes();
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

    /// <summary>
    /// Once isShowVipPrivate is true it is never checked again. Otherwise column 6 of the Level 1
    /// GameConstant row must read exactly "YES" to set it.
    /// </summary>
    public void CheckShowVipPrivate()
	{
		if (GameSetting.isShowVipPrivate)
		{
			return;
		}
		string a = string.Empty;
		try
		{
			this.ConnectDB();
			string cmdText = "select * from GameConstant where Level=1";
			this._cmd = new SqliteCommand(cmdText, this._conn);
			this._reader = this._cmd.ExecuteReader();
			while (this._reader.Read())
			{
				a = this._reader.GetString(6);
			}
		}
		catch (Exception ex)
		{
			UnityEngine.Debug.LogError("CheckShowVipPrivate :" + ex);
		}
		if (a == "YES")
		{
			GameSetting.isShowVipPrivate = true;
		}
		this._reader.Close();
		this._conn.Close();
	}

	/// <summary>
	/// The connection shared by every query method. ConnectDB and ConnectDBPromote replace it on
	/// each call.
	/// </summary>
	public SqliteConnection _conn;

	public SqliteCommand _cmd;

	/// <summary>
	/// The reader shared by every query method. LoadFood* replace it while LoadInfoGameplay is
	/// still running.
	/// </summary>
	public SqliteDataReader _reader;

	/// <summary>
	/// Local path of the game database, chosen per platform by ConnectDB.
	/// </summary>
	private string path = string.Empty;

	/// <summary>
	/// Gameplay table chosen by LoadInfoGameplay from the level band.
	/// </summary>
	private string tableSelect = string.Empty;

	public GameObject prefabTutorialMap;

	public RectTransform rectMap;

	public RectTransform rectGrid;

	public RectTransform rectCanvas;

	/// <summary>
	/// The scrolled level grid. Centring code sets its x to minus a node's summed local x and fixes
	/// y at 384.
	/// </summary>
	public GameObject grid;

	public GameObject carCupcake;

	public GameObject congtruongCupCake;

	/// <summary>
	/// When set, CallLevelScreen and the alert chains auto-open the level in levelScroll. The
	/// 250-level congratulation clears it.
	/// </summary>
	public static bool fromUgrade;

	/// <summary>
	/// Set by Start on the promo and tutorial path.
	/// </summary>
	public static bool fromMapScene;

	/// <summary>
	/// Overlay that Start switches on and FixScroll or CheckTutorial switches off.
	/// </summary>
	public GameObject buleBg;

	public int levelBonusTutorial;

	/// <summary>
	/// Level to bring into view or auto-open. A value of 0 makes FixPosition use the saved Levels
	/// instead.
	/// </summary>
	public static int levelScroll;

	private int levelOpen;

	public Sprite[] iconLevel;

	public UnlockLevel unlock1;

	public AchievementData achievementData;

	public UIAchievementAlert uiAchievementAlert;

	public UIDailyTaskAlert uiDailyTaskAlert;

	/// <summary>
	/// Used as a stack: the last element is the one shown, and it is removed once shown.
	/// </summary>
	public List<AchievementItem> listAchievementAlert = new List<AchievementItem>();

	/// <summary>
	/// Used as a stack in the same way as listAchievementAlert.
	/// </summary>
	public List<DailyItem> listDailyGoalAlert = new List<DailyItem>();

	public DailyBonus _dailyBonus;

	/// <summary>
	/// Set when a promo popup opens, and makes Start skip the tutorial chain.
	/// </summary>
	public bool havePromote;

	private bool has3Star;

	[SerializeField]
	private GameObject iconBurgerRestaurant;

	/// <summary>
	/// Indexed by idRestaurant - 1. LoadGridmap never uses element 0, because restaurant 1 uses
	/// gridMap1.
	/// </summary>
	public GameObject[] gridMap;

	/// <summary>
	/// Its content is set by LoadGridmap to the grid that is active.
	/// </summary>
	public ScrollRect scrollrectMap;

	public GameObject gridMap1;

	private Vector2 limitScrollPos = new Vector2(6450f, 384f);

	private int loadint = 1;

	private float FullLoading;

	/// <summary>
	/// Last integer read by several queries and returned by them. It keeps its old value when a
	/// query finds no row.
	/// </summary>
	private int gtri;

	/// <summary>
	/// Column 0 of the Level 1 row of SingleParams.
	/// </summary>
	private int CurResultNumber;

	private static Dictionary<string, int> bfo;


	/// <summary>
	/// Set in Awake. Other scripts use it to reach this map controller.
	/// </summary>
	public static LoadData instance = null;
}
