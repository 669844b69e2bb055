/*
 * Fills a customer order's slots with food ids and passes sushi ids on to each slot's SushiOrder
 * component. CreateOrderSushi maps an order layout number to a fixed sequence of RandomSushi and
 * RandomSoup calls, and each call writes one entry of the caller's idFood array. When
 * IndexFood4.isCall is set, the pickers respect per-item caps held as static counters on
 * IndexFood4 and raise those counters. The finished layout is also struck from
 * IndexFood4.listOrderFood, and ResetRandom is called once that list empties. randomFoodSushi
 * draws the next layout from the same list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShowOrderSushi : MonoBehaviour
{
	/// <summary>
	/// Awake sets this to the most recently awoken instance, and callers reach the order builder
	/// through it.
	/// </summary>
	public static ShowOrderSushi instance;
	void Awake () {
		instance = this;
	}
	/// <summary>
	/// Food_ID chooses which slots get sushi, soup or id 35. idFood must be long enough for the
	/// highest slot written, which means three entries for layouts 6, 11 and 12. Ids outside 1–12
	/// write no slots but still go through the list bookkeeping below.
	/// </summary>
	public void CreateOrderSushi(GameObject objInitFood, int Food_ID, Transform MenuOrder,int [] idFood)
	{
		switch (Food_ID)
		{
		case 1:
			RandomSushi(GameSetting.FoodID1,objInitFood,0,idFood);
			break;
		case 2:
			// Slot 0 gets id 35 and no sushi picker runs, so no SushiOrder is updated for it; in
			// call mode numTea counts each id 35 issued.
			idFood[0] = 35;
			if(IndexFood4.isCall){
				IndexFood4.numTea ++;
			}
			break;
		case 3:
			RandomSushi(GameSetting.FoodID1,objInitFood,0,idFood);
			idFood[1] = 35;
			if(IndexFood4.isCall){
				IndexFood4.numTea ++;
			}
			break;
		case 4:
			idFood[0] = 35;
			idFood[1] = 35;
			if(IndexFood4.isCall){
				// This layout writes two id-35 slots, so the counter rises by two.
				IndexFood4.numTea += 2;
			}
			break;
		case 5:
			RandomSushi(GameSetting.FoodID1,objInitFood,0,idFood);
			RandomSushi(GameSetting.FoodID1,objInitFood,1,idFood);
			break;
		case 6:
			RandomSushi(GameSetting.FoodID1,objInitFood,0,idFood);
			RandomSushi(GameSetting.FoodID1,objInitFood,1,idFood);
			idFood[2] = 35;
			if(IndexFood4.isCall){
				IndexFood4.numTea ++;
			}
			break;
		case 7:
			RandomSoup(GameSetting.FoodID2,objInitFood,0,idFood);
			break;
		case 8:
			// The soup goes in slot 1 and id 35 in slot 0.
			RandomSoup(GameSetting.FoodID2,objInitFood,1,idFood);
			idFood[0] = 35;
			if(IndexFood4.isCall){
				IndexFood4.numTea ++;
			}
			break;
		case 9:
			RandomSoup(GameSetting.FoodID2,objInitFood,0,idFood);
			RandomSoup(GameSetting.FoodID2,objInitFood,1,idFood);
			break;
		case 10:
			RandomSoup(GameSetting.FoodID2,objInitFood,0,idFood);
			RandomSushi(GameSetting.FoodID1,objInitFood,1,idFood);
			break;
		case 11:
			RandomSushi(GameSetting.FoodID1,objInitFood,0,idFood);
			RandomSoup(GameSetting.FoodID2,objInitFood,1,idFood);
			idFood[2] = 35;
			if(IndexFood4.isCall){
				IndexFood4.numTea ++;
			}
			break;
		case 12:
			RandomSushi(GameSetting.FoodID1,objInitFood,0,idFood);
			RandomSushi(GameSetting.FoodID1,objInitFood,1,idFood);
			RandomSoup(GameSetting.FoodID2,objInitFood,2,idFood);
			break;
		default:
			break;
		}
		// Bookkeeping runs only in call mode. The layout just built is removed from listOrderFood,
		// one occurrence per call, and once the list is empty ResetRandom is called.
		if (IndexFood4.isCall){
			if (IndexFood4.listOrderFood.Contains(Food_ID)){
				IndexFood4.listOrderFood.Remove(Food_ID);
			}
			if (IndexFood4.listOrderFood.Count == 0){
				IndexFood4.instance.ResetRandom();
            }
        }
	}
	 
	/// <summary>
	/// Writes one sushi id into idFood[index] and then into the SushiOrder of the matching listFood
	/// slot. id selects the pool: 1 gives only id 1, 2 gives {1, 9}, 3 gives {1, 3, 9, 11}, 4 gives
	/// the odd ids 1–15 and 5 gives 1–16. Each pool is built by drawing a base and adding 0 or 8.
	/// </summary>
	private void RandomSushi(int id, GameObject obj, int index,int[] idFood)
	{
		switch (id)
		{
			case 1 : 
				idFood[index] = 1;
			if (IndexFood4.isCall)
			{
				IndexFood4.numSushi ++;
				IndexFood4.numSushi1 ++;

			}
				break;
			case 2 : 
				int a = 1;
				// The int overload of Random.Range excludes its max, so b is 0 or 1 and the id is
				// 1 or 9.
				int b = Random.Range(0,2);
				idFood[index] = a + 8 * b;
				if (IndexFood4.isCall)
				{
					// Caps override the roll. If id 1 is at its cap, 9 is forced even when 9 is
					// also capped; otherwise a capped 9 forces 1.
					if (IndexFood4.numSushi1 >= IndexFood4.maxSushi1)
					{
						idFood[index] = 9;
					}
					else if (IndexFood4.numSushi9 >= IndexFood4.maxSushi9){
						idFood[index] = 1;
					}
					if (idFood[index] == 1)
					{
						IndexFood4.numSushi1 ++;
					}
					else IndexFood4.numSushi9 ++;
					IndexFood4.numSushi ++;

				}
				break;
			case 3:
				var sushi3 = new List<int>{1,3};
				int x3 = Random.Range(0,sushi3.Count);
				int y3 = sushi3[x3];
				int a3 = Random.Range(0,2);
				// Example: y3 = 3 and a3 = 1 give 3 + 8 = 11.
				idFood[index] = y3 + 8 * a3;
			if (IndexFood4.isCall)
			{
				// In call mode the roll above is replaced by a uniform pick from the ids still
				// under their caps. listarray3 refers to the same list object as array3, not to a
				// copy.
				var array3 = new List<int>{1,3,9,11};
				List<int>listarray3 = array3;
				if (IndexFood4.numSushi1 >= IndexFood4.maxSushi1)
				{
					listarray3.Remove(1);
				}
				if (IndexFood4.numSushi3 >= IndexFood4.maxSushi3)
				{
					listarray3.Remove(3);
				}
				if (IndexFood4.numSushi9 >= IndexFood4.maxSushi9)
				{
					listarray3.Remove(9);
				}
				if (IndexFood4.numSushi11 >= IndexFood4.maxSushi11)
				{
					listarray3.Remove(11);
				}
				int z3 = Random.Range(0,listarray3.Count);
				// A list with entries supplies the pick. When every id is capped, the earlier roll
				// stays in the slot, ResetRandom is called, and that roll is still counted below.
				if(listarray3.Count!=0)
				{
				idFood[index] = listarray3[z3];
				}
				else
				{
				IndexFood4.instance.ResetRandom();
				}
				if (idFood[index] == 1)
				{
					IndexFood4.numSushi1 ++;
				}
				else if (idFood[index] == 3)
				{
					IndexFood4.numSushi3++;
				}
				else if (idFood[index] == 9)
				{
					IndexFood4.numSushi9++;
				}
				else if (idFood[index] == 11)
				{
					IndexFood4.numSushi11++;
				}
				IndexFood4.numSushi ++;

			}
				break;
			case 4:
				// The base is 1, 3, 5 or 7 plus 0 or 8, so any odd id from 1 to 15 can come up;
				// for example 7 + 8 = 15.
				var sushi4 = new List<int>{1,3,5,7};
				int x4 = Random.Range(0,sushi4.Count);
				int y4 = sushi4[x4];
				int a4 = Random.Range(0,2);
				idFood[index] = y4 + 8 * a4;
				if (IndexFood4.isCall)
				{
					// Same cap filtering as pool 3, over the eight odd ids.
					var array = new List<int>{1,3,5,7,9,11,13,15};
					List<int>listarray = array;
					if (IndexFood4.numSushi1 >= IndexFood4.maxSushi1)
					{
						listarray.Remove(1);
					}
					if (IndexFood4.numSushi3 >= IndexFood4.maxSushi3)
					{
						listarray.Remove(3);
					}
					if (IndexFood4.numSushi5 >= IndexFood4.maxSushi5)
					{
						listarray.Remove(5);
					}
					if (IndexFood4.numSushi7 >= IndexFood4.maxSushi7)
					{
						listarray.Remove(7);
					}
					if (IndexFood4.numSushi9 >= IndexFood4.maxSushi9)
					{
						listarray.Remove(9);
					}
					if (IndexFood4.numSushi11 >= IndexFood4.maxSushi11)
					{
						listarray.Remove(11);
					}
					if (IndexFood4.numSushi13 >= IndexFood4.maxSushi13)
					{
						listarray.Remove(13);
					}
					if (IndexFood4.numSushi15 >= IndexFood4.maxSushi15)
					{
						listarray.Remove(15);
					}
					int z = Random.Range(0,listarray.Count);
					if(listarray.Count!=0)
					{
					idFood[index] = listarray[z];
					}
					else
					{
					IndexFood4.instance.ResetRandom();
					}
					if (idFood[index] == 1)
					{
						IndexFood4.numSushi1++;
					}
					else if (idFood[index] == 3)
					{
						IndexFood4.numSushi3++;
					}
					else if (idFood[index] == 5)
					{
						IndexFood4.numSushi5++;
					}
					else if (idFood[index] == 7)
					{
						IndexFood4.numSushi7++;
					}
					else if (idFood[index] == 9)
					{
						IndexFood4.numSushi9++;
					}
					else if (idFood[index] == 11)
					{
						IndexFood4.numSushi11++;
					}
					else if (idFood[index] == 13)
					{
						IndexFood4.numSushi13++;
					}
					else if (idFood[index] == 15)
					{
						IndexFood4.numSushi15++;
					}
					// numSushi31 rises on every pick from this pool and from no other pool.
					IndexFood4.numSushi31 ++;
					IndexFood4.numSushi ++;

				}
			
				break;
			case 5:
				//random
				int sushi5 = Random.Range(1,9);
				// sushi5 is 1–8 and a5 adds 0 or 8, covering ids 1–16; for example 4 + 8 = 12.
				int a5 = Random.Range(0,2);
				idFood[index] = sushi5 + 8 * a5;
				if (IndexFood4.isCall)
				{
					// Each of the sixteen ids is dropped once its IndexFood4 counter reaches the
					// matching max, and the survivors are sampled uniformly.
					var sushi51 = new List<int>{1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16};
					List<int>listsushi51= sushi51;
					if (IndexFood4.numSushi1 >= IndexFood4.maxSushi1)
					{
						listsushi51.Remove(1);
					}
					if (IndexFood4.numSushi2 >= IndexFood4.maxSushi2)
					{
						listsushi51.Remove(2);
					}
					if (IndexFood4.numSushi3 >= IndexFood4.maxSushi3)
					{
						listsushi51.Remove(3);
					}
					if (IndexFood4.numSushi4 >= IndexFood4.maxSushi4)
					{
						listsushi51.Remove(4);
					}
					if (IndexFood4.numSushi5 >= IndexFood4.maxSushi5)
					{
						listsushi51.Remove(5);
					}
					if (IndexFood4.numSushi6 >= IndexFood4.maxSushi6)
					{
						listsushi51.Remove(6);
					}
					if (IndexFood4.numSushi7 >= IndexFood4.maxSushi7)
					{
						listsushi51.Remove(7);
					}
					if (IndexFood4.numSushi8 >= IndexFood4.maxSushi8)
					{
						listsushi51.Remove(8);
					}
					if (IndexFood4.numSushi9 >= IndexFood4.maxSushi9)
					{
						listsushi51.Remove(9);
					}
					if (IndexFood4.numSushi10 >= IndexFood4.maxSushi10)
					{
						listsushi51.Remove(10);
					}
					if (IndexFood4.numSushi11 >= IndexFood4.maxSushi11)
					{
						listsushi51.Remove(11);
					}
					if (IndexFood4.numSushi12 >= IndexFood4.maxSushi12)
					{
						listsushi51.Remove(12);
					}
					if (IndexFood4.numSushi13 >= IndexFood4.maxSushi13)
					{
						listsushi51.Remove(13);
					}
					if (IndexFood4.numSushi14 >= IndexFood4.maxSushi14)
					{
						listsushi51.Remove(14);
					}
					if (IndexFood4.numSushi15 >= IndexFood4.maxSushi15)
					{
						listsushi51.Remove(15);
					}
					if (IndexFood4.numSushi16 >= IndexFood4.maxSushi16)
					{
						listsushi51.Remove(16);
					}
					int v = Random.Range(0,listsushi51.Count);
					if(listsushi51.Count!=0)
					{
					idFood[index] = listsushi51[v];
					}
					else
					{
						IndexFood4.instance.ResetRandom();
					}
					// One per-id counter rises, the one matching the id now in the slot, plus the
					// total numSushi.
					if (idFood[index] == 1)
					{
						IndexFood4.numSushi1++;
					}
					else if (idFood[index] == 2)
					{
						IndexFood4.numSushi2++;
					}
					else if (idFood[index] == 3)
					{
						IndexFood4.numSushi3++;
					}
					else if (idFood[index] == 4)
					{
						IndexFood4.numSushi4++;
					}
					else if (idFood[index] == 5)
					{
						IndexFood4.numSushi5++;
					}
					else if (idFood[index] == 6)
					{
						IndexFood4.numSushi6++;
					}
					else if (idFood[index] == 7)
					{
						IndexFood4.numSushi7++;
					}
					else if (idFood[index] == 8)
					{
						IndexFood4.numSushi8++;
					}
					else if (idFood[index] == 9)
					{
						IndexFood4.numSushi9++;
					}
					else if (idFood[index] == 10)
					{
						IndexFood4.numSushi10++;
					}
					else if (idFood[index] == 11)
					{
						IndexFood4.numSushi11++;
					}
					else if (idFood[index] == 12)
					{
						IndexFood4.numSushi12++;
					}
					else if (idFood[index] == 13)
					{
						IndexFood4.numSushi13++;
					}
					else if (idFood[index] == 14)
					{
						IndexFood4.numSushi14++;
					}
					else if (idFood[index] == 15)
					{
						IndexFood4.numSushi15++;
					}
					else if (idFood[index] == 16)
					{
						IndexFood4.numSushi16++;
					}
					IndexFood4.numSushi ++;

				}
				break;
			default:
				break;
		}
		// SushiOrder reads numSushi only in its Start, so this value is drawn only if it is
		// written before that component starts. The write runs for every id, including ids the
		// switch did not handle, which leave idFood[index] as the caller passed it.
		obj.GetComponent<MenuOrder>().listFood [index].gameObject.GetComponent<SushiOrder>().numSushi = idFood[index];
	}

	/// <summary>
	/// Writes soup id 33 or 34 into idFood[index] and sets that listFood slot's sprite to the
	/// matching atlas image at level GameSetting.PanSoupUp. No SushiOrder is touched, and ids other
	/// than 1 and 2 change nothing.
	/// </summary>
	private void RandomSoup(int id, GameObject obj, int index,int[] idFood)
	{
		switch (id)
		{
			case 1 : 
				obj.GetComponent<MenuOrder>().listFood [index].sprite = FoodManage4.instance.GetSPriteAtlas("soup-1",GameSetting.PanSoupUp);
				idFood[index] = 33;
				if (IndexFood4.isCall)
				{
					IndexFood4.numSoup1 ++;
					IndexFood4.numSoup ++;
				}
				break;
			case 2 : 
				//random
				int a = Random.Range(1,3);
				// a is 1 or 2 from the roll. In call mode a capped soup 1 forces 2 even if 2 is
				// also capped; otherwise a capped soup 2 forces 1. The chosen soup is then
				// counted.
				if (IndexFood4.isCall)
				{
					if (IndexFood4.numSoup1 >= IndexFood4.maxSoup1)
					{
						a= 2;
					}
				   else if (IndexFood4.numSoup2 >= IndexFood4.maxSoup2)
					{
						a = 1;
					}
					if (a == 1)
					{
						IndexFood4.numSoup1 ++;
					}
					else IndexFood4.numSoup2 ++;
						IndexFood4.numSoup ++;

				}
				// a = 1 yields id 33 with the soup-1 sprite, and a = 2 yields id 34 with soup-2.
				if (a == 1)
				{
					obj.GetComponent<MenuOrder>().listFood [index].sprite = FoodManage4.instance.GetSPriteAtlas("soup-1",GameSetting.PanSoupUp);
					idFood[index] = 33;
				}
				else
				{
					obj.GetComponent<MenuOrder>().listFood [index].sprite = FoodManage4.instance.GetSPriteAtlas("soup-2",GameSetting.PanSoupUp);
					idFood[index] = 34;
				}
				break;
		}
	}
	/// <summary>
	/// Returns a layout id for CreateOrderSushi. A random remaining entry of listOrderFood is
	/// returned, so duplicate entries raise that layout's odds. When the list is empty, the result
	/// is uniform from 1 to NUM_FOOD inclusive; for example 1–12 when NUM_FOOD is 12.
	/// </summary>
	public int randomFoodSushi ()
	{
		if(IndexFood4.listOrderFood.Count>0)
		{
			int x =  Random.Range(0,IndexFood4.listOrderFood.Count);
			return IndexFood4.listOrderFood[x];
		}
		else return Random.Range(1,GameSetting.NUM_FOOD+1);
	}
}
