using UnityEngine;

public class CarControl : MonoBehaviour {

	// The car's speed in km/h, read by MotorCamera.
	public static float hiz;

	private Vector3 sonPozisyon;

	void Start ()
	{
		sonPozisyon = transform.position;
	}

	/// <summary>
	/// Measures the speed from the distance moved since the last frame; one unit is one metre, so
	/// metres a second times 3.6 is km/h. While time stands still hiz keeps its value.
	/// </summary>
	void Update ()
	{
		if (Time.deltaTime > 0)
		{
			hiz = Vector3.Distance (transform.position, sonPozisyon) / Time.deltaTime * 3.6f;
		}
		sonPozisyon = transform.position;
	}
}
