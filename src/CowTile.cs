/*
 * Gives a tile three hits from Proj-tagged colliders and shows one quarter of its texture per
 * remaining life.
 */
using UnityEngine;

public class CowTile : MonoBehaviour {

	private int life = 3;
	
	private Vector2[] CowVector2 = new Vector2[] {new Vector2(0.5f,0.5f),new Vector2(0.0f,0.5f),new Vector2(0.5f,0.0f),new Vector2(0.0f,0.0f)};
	
	private void OnCollisionEnter (Collision coll)
	{
			if(coll.collider.tag.Equals("Proj") && life > 0)
			{
				life -=1;
				// After hits 1, 2 and 3, life is 2, 1 and 0, which selects offsets (0.5,0),
				// (0,0.5) and (0.5,0.5).
				renderer.material.mainTextureOffset = CowVector2[life];
			}
	}
}
