/*
 * Tilts the object 5 degrees about z, then has iTween spin it linearly toward z -15000 at the set
 * speed.
 */
using UnityEngine;


public class footballEffect : MonoBehaviour {

	public float speed;


	public footballEffect() {
	}
	void Start () {

		gameObject.transform.Rotate (new Vector3 (0, 0, 5));
		iTween.RotateTo (gameObject, iTween.Hash ("z", -15000, "speed", speed,"easeType",iTween.EaseType.linear));
	}
        void Update () {
        }
}
