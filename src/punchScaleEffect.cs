/*
 * At start, runs a looping, linear iTween punch-scale on this object, punching only the axes whose
 * amounts are positive.
 */
using UnityEngine;

public class punchScaleEffect : MonoBehaviour {
	public float scaleX = 0.3f;
	public float scaleY = 0.3f;
	/// <summary>
	/// Duration passed to iTween as "time" for each punch.
	/// </summary>
	public float time = 1.5f;
	// Use this for initialization
	void Start () {
		// If neither amount is above zero, no tween is started.
		if(scaleX > 0 && scaleY <= 0){
			iTween.PunchScale(gameObject, iTween.Hash("x",scaleX, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", time));
		}else if(scaleY > 0 && scaleX <= 0){
			iTween.PunchScale(gameObject, iTween.Hash("y",scaleY, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", time));
		}else if(scaleY > 0 && scaleX > 0){
			iTween.PunchScale(gameObject, iTween.Hash("x",scaleX, "y",scaleY, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", time));
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
