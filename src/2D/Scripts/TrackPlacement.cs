/*
 * Spawns pickup prefabs at random points on a circle of radius 15.7 around the world origin, kept
 * at least 25 units from the train. FixedUpdate serves a one-shot TrySpawn request with a chance
 * roll, TrySpawnF rolls or forces a spawn, and Spawn picks the prefab, where MaxPSSpawn limits how
 * often index 1 can be drawn.
 */
using UnityEngine;

public class TrackPlacement : MonoBehaviour {

    public GameObject[] itemsToSpawn;
    public float ChanceToSpawn;
    public GameObject TrainPOS;
    public bool TrySpawn; 
    private bool SpawnPS;
    public static int MaxPSSpawn;

    void FixedUpdate() {
        if (TrySpawn) {
            TrySpawn = false;
            // The int overload of Range excludes its upper bound, so ToPick runs from 0 to 100;
            // ChanceToSpawn 50 passes on 51 of 101 values, and 0 still passes on a roll of 0.
            int ToPick = UnityEngine.Random.Range(0, 101);
            if (ToPick <= ChanceToSpawn) {
                Spawn();
            }
        }
    }

    public void Cancelled() {
        CancelInvoke("Spawn");
    }

    public void TrySpawnF(bool Forced) {
        // Skipped while a Spawn is pending through Invoke; Cancelled clears it.
        if (!IsInvoking("Spawn")) {
            int ToPick = UnityEngine.Random.Range(0, 101);
            // A forced request skips the roll and always spawns the index 1 prefab.
            if (ToPick <= ChanceToSpawn && !Forced) {
                Spawn();
            } else if (Forced) {
                SpawnPS = true;
                Spawn();
            }
        }
    }

    public void Spawn() {  
        Vector2 Edge;
        Edge = UnityEngine.Random.insideUnitCircle;

        Edge.Normalize();

        Edge *= 15.7f;
        GameObject ToUse;
        if (SpawnPS) {
            SpawnPS = false;
            ToUse = (GameObject)Instantiate(itemsToSpawn[1]);
            ToUse.GetComponent<PickUp>().SurvivalLength = 60f;
            ToUse.GetComponent<PickUp>().Round.Play();
        } else if (MaxPSSpawn <= 0) {
            int ItemIndex = UnityEngine.Random.Range(0, itemsToSpawn.Length);
            ToUse = (GameObject)Instantiate(itemsToSpawn[ItemIndex]);
            if (ItemIndex == 1) {
                MaxPSSpawn = 3;
            }
        } else {
            ToUse = (GameObject)Instantiate(itemsToSpawn[0]); ;
        }
        
        Vector3 Pos = new Vector3(Edge.x, 1, Edge.y);
        // Re-rolls the point on the circle until it lies at least 25 units from TrainPOS.
        while (Vector3.Distance(Pos, TrainPOS.transform.position) < 25) {
            Edge = UnityEngine.Random.insideUnitCircle;
            Edge.Normalize();
            Edge *= 15.7f;
            Pos = new Vector3(Edge.x, 1, Edge.y);
        }
        ToUse.transform.position = Pos;   
    }
}
