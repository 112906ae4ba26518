/*
 * Links a rocket cow prefab to its rocket child and Rocket script.
 */
using UnityEngine;

public class RocketCowHolder : MonoBehaviour {
public GameObject RC;
public Rocket RCS;
}
