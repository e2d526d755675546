/*
 * Runs a nail-decorating screen. Start records the scene name in KeyValues, finds the tk2dCamera
 * and shows the nail sprite chosen earlier. Shelf buttons call the public handlers. A button with
 * children counts as locked and sends the player to the store; otherwise the handler sets a mask
 * style, or shows a gem, paint or polish sprite, or clones a sticker into Placed_Objects. While a
 * mask style is set, Update stamps mask copies under Clown_Obj. ScreanShort renders the camera
 * into the "screenshot" sprite, clears those copies and applies the polish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Scene_2 : MonoBehaviour {

	Vector3 MyparticalPoint;
	Camera _camera;
	Texture2D _screenShot;
	public GameObject Clown_Obj;
	public Sprite[] Nail_Styles;
	public Sprite[] Shine_Styles;

	static int ringNumber, fingerNumber;
	/// <summary>
	/// Name of the tray raised by the last shelf click. It is static, so it outlives a reload of
	/// this scene, and the next click lowers that tray.
	/// </summary>
	private static string Last_Shelf_Tray_Object = null;
	bool IsDialogBoxOpen = true;
	public int resWidth = 480;
	public int resHeight = 800;

	/// <summary>
	/// itemName of the last polish button, which ScreanShort turns into the polish sprite name.
	/// </summary>
	int polishNumber;

	bool check_Is_Outside=true;

	void Start () {
		KeyValues.Last_Scene = "Scene_2";
		_camera=GameObject.Find("tk2dCamera").GetComponent<Camera>();
		Set_Nail_Style ();
		
	}
	public void Back()
	{
		// Keeps the stickers parented under Placed_Objects alive across the load of Scene_1.
		DontDestroyOnLoad (GameObject.Find ("Placed_Objects"));
		Application.LoadLevel ("Scene_1");
	}

	public void ApplyAll(){
		
	}

	public bool IsLocked(GameObject clickedObj){
		// Any child on a button marks it locked: the store loads and true tells the caller to skip
		// the item.
		if (clickedObj.transform.childCount != 0) {
			Application.LoadLevel("Store_Scene");
			return true;
		} else {
			return false;
		}

		
	}

	// Update is called once per frame
	void Update () {

		// Shelf items 2 and 3 set this and other items clear it, so stamping runs only after one
		// of those two.
		if (KeyValues.Depth_Mask_Style != null)
		{
			if (Input.GetMouseButtonDown(0))
			{
				GameObject.Find("Mask").transform.position =
					getPostion();
			}
			
			// Each frame the mask overlaps the nail while the pointer is held, a copy is left at the
			// pointer, so a held drag lays a trail of copies under Clown_Obj.
			if (GameObject.Find("Mask").GetComponent<Collider2D>().bounds.Intersects(GameObject.Find("Nail_Style").GetComponent<Collider2D>().bounds) &&
			    Input.GetMouseButton(0))
			{
				var colliderClone = Instantiate(GameObject.Find("Mask"));
				colliderClone.transform.position = getPostion();
                colliderClone.GetComponent<Collider2D>().enabled = false;
			    colliderClone.transform.SetParent(GameObject.Find("Clown_Obj").transform);
                check_Is_Outside = false;
			}
		}
	}

	
	/// <summary>
	/// Converts the pointer to world space at depth 10 in front of Camera.main, not the camera
	/// found in Start.
	/// </summary>
	Vector3 getPostion()
	{
		 MyparticalPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
		return MyparticalPoint;
	}
	public void Shelf_Object_Clicked(GameObject shelfObject){
		StartCoroutine(ScreanShort());
		// itemName 2 gives "Thick" and 3 gives "Thin". Any other value gives null, which stops
		// stamping in Update.
		if (shelfObject.GetComponent<tk2dButton>().itemName == 2)
		{
			KeyValues.Depth_Mask_Style = "Thick";
		}
		else if (shelfObject.GetComponent<tk2dButton>().itemName == 3)
		{
			KeyValues.Depth_Mask_Style = "Thin";
		}
		else
		{
			KeyValues.Depth_Mask_Style = null;
		}
		
		// The previous tray's first child is reset to x 0, and the tray eases back down to y
		// -4.52.
		if(Last_Shelf_Tray_Object != null){
			Debug.Log(GameObject.Find (Last_Shelf_Tray_Object).transform.GetChild(0).gameObject.name);
			GameObject.Find (Last_Shelf_Tray_Object).transform.GetChild(0).gameObject.transform.position = new Vector2 (0, GameObject.Find (Last_Shelf_Tray_Object).transform.GetChild(0).gameObject.transform.position.y);
			iTween.MoveTo (GameObject.Find (Last_Shelf_Tray_Object), iTween.Hash("y",-4.52f, "easeType",iTween.EaseType.easeOutElastic,"time",0.5f));
		}
		// buttonDownSprite holds the name of the tray to raise, which is looked up with
		// GameObject.Find.
		Last_Shelf_Tray_Object = shelfObject.GetComponent<tk2dButton>().buttonDownSprite;
	
		iTween.MoveTo (GameObject.Find ("Shelf_tray"), iTween.Hash("y",-2.5f,"easeType",iTween.EaseType.easeOutElastic,"time",0.5f));

		iTween.MoveTo (GameObject.Find(shelfObject.GetComponent<tk2dButton>().buttonDownSprite), iTween.Hash("y",-1.96f, "easeType",iTween.EaseType.easeOutElastic,"time",0.5f));
	}

	public void Set_Nail_Style(){
		// Selected_Nail_style counts from 1: style 3 picks Nail_Styles[2].
		GameObject.Find ("Nail_Style").GetComponent<SpriteRenderer> ().sprite = Nail_Styles [KeyValues.Selected_Nail_style - 1];
	}

	//Events on shelf tray objects

	public void Gem_Selected(GameObject gemObj){
		if (!IsLocked(gemObj)) {	
			GameObject.Find ("Gem_Selected").GetComponent<MeshRenderer> ().enabled = true;
			GameObject.Find ("Gem_Selected").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("Gem_Selected").GetComponent<tk2dSprite> ().SetSprite ("gem_" + gemObj.GetComponent<tk2dButton> ().itemName);
		}
	}
	public void Auto_Paint(GameObject paintObj){

		if (!IsLocked(paintObj)) {
			GameObject.Find ("Paint_On_Finger").GetComponent<MeshRenderer> ().enabled = true;
			// Style 2 with paint item 5 gives "nailstyle2_paint5".
			GameObject.Find ("Paint_On_Finger").GetComponent<tk2dSprite> ().SetSprite ("nailstyle" + KeyValues.Selected_Nail_style + "_paint" + paintObj.GetComponent<tk2dButton>().itemName);
		}
	}

	public void Set_Stickers(GameObject stickerObj){
		
		if (!IsLocked(stickerObj)) {

			// Cloning leaves the template in place, so each click adds one more sticker.
			GameObject dots_design = Instantiate(GameObject.Find ("Sticker"));
			dots_design.transform.SetParent(GameObject.Find("Placed_Objects").transform);
			dots_design.GetComponent<MeshRenderer> ().enabled = true;
			dots_design.GetComponent<BoxCollider> ().enabled = true;
			// The addition runs before the concatenation, so itemName 0 shows sprite "1".
			dots_design.GetComponent<tk2dSprite> ().SetSprite (""+(stickerObj.GetComponent<tk2dButton>().itemName+1));
		}
	}

	public void Polish_Nail(GameObject polisObj){
		
		if (!IsLocked(polisObj)) {
			// The coroutine's first step yields until end of frame, so polishNumber is assigned
			// below before the coroutine reads it.
			StartCoroutine(ScreanShort());
			polishNumber = polisObj.GetComponent<tk2dButton>().itemName;

		}
	}
	IEnumerator ScreanShort(){
		yield return new WaitForEndOfFrame();
		RenderTexture rt = new RenderTexture (resWidth, resHeight, 24);
		// Render draws into rt instead of the screen, and ReadPixels copies from
		// RenderTexture.active into _screenShot.
		_camera.targetTexture = rt;
		// The last capture's texture and sprite are released before new ones are made.
		if (_screenShot != null) {
			Destroy (GameObject.Find ("screenshot").GetComponent<SpriteRenderer> ().sprite);
			Destroy (_screenShot);
		}
		_screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);

		_camera.Render();
		RenderTexture.active = rt;
		_screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
		_screenShot.Apply();
		_camera.targetTexture = null;
		RenderTexture.active = null; 
		Destroy(rt);
		string filename = ScreenShotName(resWidth, resHeight);
		Debug.Log(string.Format("Took screenshot to: {0}", filename));

		// A pivot of (0,0) anchors the sprite at its bottom-left corner.
		Sprite tempSprite = Sprite.Create (_screenShot, new Rect(0.0f, 0.0f,resWidth, resHeight), new Vector2(0, 0));

		GameObject.Find ("screenshot").GetComponent<SpriteRenderer> ().sprite = tempSprite; 

		yield return new WaitForSeconds (0.0f);
		// Destroy takes effect after the frame's update, so childCount stays fixed and every
		// stamped copy is removed by index.
		for (int i = 0; i < Clown_Obj.transform.childCount; i++) {
			Destroy (Clown_Obj.transform.GetChild (i).gameObject);
		}
		GameObject.Find ("Polish_Color").GetComponent<MeshRenderer> ().enabled = true;
		// A capture started by a shelf click reuses the last polishNumber; style 2 with polish 7
		// gives "nailstyle2_clr7".
		GameObject.Find ("Polish_Color").GetComponent<tk2dSprite> ().SetSprite ("nailstyle" + KeyValues.Selected_Nail_style + "_clr" + polishNumber);

	}

	//SceenShot Handler
	public static  string ScreenShotName(int width, int height) {
		// For 480 by 800 this gives a path under Application.dataPath ending
		// "screenshots/screen_480x800_", then the time as yyyy-MM-dd_HH-mm-ss.
		return string.Format("{0}/screenshots/screen_{1}x{2}_{3}.png", Application.dataPath, width, height, System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
	}

}
