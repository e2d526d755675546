/*
 * Rotates its object on one axis after a delay: it waits Delay seconds, tweens the angleAxis
 * rotation to angle over time seconds, waits time + Delay more, then tweens it back to 0.
 */
using UnityEngine;
using System.Collections;

public class RotatoryEffect : MonoBehaviour {

	public float angle;
	public float time;
	public float speed;
	public float Delay;
	public string angleAxis=string.Empty;

	void Start () {


		StartCoroutine (rotationEffect());
		
	}


	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator rotationEffect()
	{
		yield return new WaitForSeconds (Delay);
		iTween.RotateTo (gameObject, iTween.Hash (angleAxis, angle, "speed", speed, "time", time, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(time+Delay);
		iTween.RotateTo (gameObject, iTween.Hash (angleAxis, 0, "speed", speed, "time", time, "easeType", iTween.EaseType.linear));
	}

}
