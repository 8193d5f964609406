using UnityEngine;

// Disabled on the car by arabayaBin when the boarding passenger's door closes.
public class musteriOnay : MonoBehaviour {
}
