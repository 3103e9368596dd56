using UnityEngine;

/// <summary>
/// Shakes the camera once duration is set: Perlin noise moves it from where it rested, fading
/// out, and after duration seconds it is put back.
/// </summary>
public class PerlinShake : MonoBehaviour {
	public float duration;
	public float magnitude;
	public float speed;
	public bool testRotation;
	private float elapsed;
	private Vector3 restPosition;
	private Vector3 restAngles;

	void Update () {
		if (duration <= 0f) {
			return;
		}
		if (elapsed == 0f) {
			restPosition = transform.position;
			restAngles = transform.localEulerAngles;
		}
		elapsed += Time.deltaTime;
		if (elapsed >= duration) {
			transform.position = restPosition;
			transform.localEulerAngles = restAngles;
			duration = 0f;
			elapsed = 0f;
			return;
		}
		float fade = magnitude * (1f - elapsed / duration);
		float seed = Time.time * speed;
		float x = (Mathf.PerlinNoise (seed, 0f) * 2f - 1f) * fade;
		float y = (Mathf.PerlinNoise (seed, 1f) * 2f - 1f) * fade;
		transform.position = new Vector3 (restPosition.x + x, restPosition.y + y, restPosition.z);
		if (testRotation) {
			transform.localEulerAngles = new Vector3 (restAngles.x, restAngles.y, restAngles.z + x);
		}
	}
}
