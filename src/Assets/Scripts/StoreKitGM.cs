using UnityEngine;

// The iOS StoreKit purchase glue Loads holds; nothing on Android calls it.
public class StoreKitGM : MonoBehaviour {
}
