/*
 * Waits two seconds, slides DepthMask linearly to x 7 over three seconds, then loads Main_Menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Splash : MonoBehaviour {


	public Splash() {
	}
	void Start () {
		StartCoroutine (Wait (2.0f));

	}
	void Update () {
	
	}

	IEnumerator Wait(float time){
		yield return new WaitForSeconds (time);
		iTween.MoveTo (GameObject.Find ("DepthMask"), iTween.Hash ("x", 7,"easetype",iTween.EaseType.linear,"time",3));
		yield return new WaitForSeconds (3.0f);
		Application.LoadLevel ("Main_Menu");
	}

	public void ChangeLoadingImages(){
	
	}
}
