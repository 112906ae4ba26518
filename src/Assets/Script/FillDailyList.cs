/*
 * Fills 400 daily entries on the referenced RandomDailyList at start. It works in four blocks of
 * 100, giving each day a module number from 1 to 100 with no repeats inside a block, and a random
 * wagon.
 */
using UnityEngine;
using System.Collections.Generic;

public class FillDailyList : MonoBehaviour {

    public RandomDailyList MyInstance;
    public List<int> ListOf100 = new List<int>();

	// Use this for initialization
	void Start () {
        for (int i = 0; i < 4; i++)
        {
            FillTheList();
            for (int j = 0; j < 100; j++)
            {
                // The index is drawn from the remaining pool and removed at the end of the step,
                // so each refill of 1 to 100 is used without replacement across its 100 days.
                int RandomRange = UnityEngine.Random.Range(0, ListOf100.Count);
                // Block i covers entries i*100 to i*100+99; for example, i=2 and j=5 gives entry
                // 205.
                int TotalNum = (i * 100) + j;
                MyInstance.EntriesForDailies[TotalNum].ModuleChosenForThisDay = ListOf100[RandomRange];

                // Integer Range excludes its upper bound, so WagonChance is 1 to 4, one value per
                // wagon type.
                int WagonChance = UnityEngine.Random.Range(1, 5);
                if (WagonChance == 1) { MyInstance.EntriesForDailies[(i*100)+j].WagonChosenToPlay = RandomDailyList.WagonChosenDaily.oldlucky; }
                else if (WagonChance == 2) { MyInstance.EntriesForDailies[(i * 100) + j].WagonChosenToPlay = RandomDailyList.WagonChosenDaily.farmland; }
                if (WagonChance == 3) { MyInstance.EntriesForDailies[(i * 100) + j].WagonChosenToPlay = RandomDailyList.WagonChosenDaily.redbandit; }
                else if (WagonChance == 4) { MyInstance.EntriesForDailies[(i * 100) + j].WagonChosenToPlay = RandomDailyList.WagonChosenDaily.blockhunter; }
                ListOf100.RemoveAt(RandomRange);
            }
        }
	}

    public void FillTheList()
    {
        for (int i = 1; i < 101; i++)
        {
            ListOf100.Add(i);
        }
    }

    public void SortingOf()
    {
        for (int i = 0; i < 400; i++)
        {
        }
    }
}
