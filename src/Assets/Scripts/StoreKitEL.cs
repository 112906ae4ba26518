using UnityEngine;

// The iOS StoreKit purchase events' listener GUIMaster holds; nothing on Android calls it.
public class StoreKitEL : MonoBehaviour {
}
