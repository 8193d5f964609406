using UnityEngine;

// Enabled on the car by arabayaBin when the boarding passenger's door closes.
public class kapiKapat : MonoBehaviour {
}
