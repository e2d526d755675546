/*
 * Static helpers. They scale coordinates from a 480 by 800 layout to the current screen, loop an
 * iTween scale, tint tk2d sprites from a numbered palette, and write purchase flags through
 * PlayerPrefsX.
 */
using UnityEngine;

public class Utils
{


	public Utils() {

	}

	/// <summary>
	/// Scales linearly from a 480-wide layout: 240 on a 1080-pixel-wide screen gives 540. percX
	/// computes the same value.
	/// </summary>
	public static float getX (float valX){
		float percVal = (valX / 480f) * 100;
		return (percVal / 100) * Screen.width;
	}

	/// <summary>
	/// Scales linearly from an 800-high layout: 400 on a 1920-pixel-high screen gives 960.
	/// </summary>
	public static float getY (float valY){
		float percVal = (valY / 800f) * 100;
		return (percVal / 100) * Screen.height;
	}

	public bool isBackKeyPressed() {
		// True only on the frame the Escape key goes down.
		return Input.GetKeyDown (KeyCode.Escape);
	}

	public static float percX(float valX){
		float percVal= (valX / 480.0f) * 100;
		return (percVal/100) * Screen.width;
	}

	public static float percY(float valY){
		float percVal= (valY / 800.0f) * 100;
		return (percVal/100) * Screen.height;
	}
	

	public static void ZoomInOutModifier(GameObject pGameObject,float pTime,float pScaleValueX,float pScaleValueY,float pScaleValueZ){
		// The pingPong loop makes the object scale to the target and back over pTime each way,
		// without stopping.
		iTween.ScaleTo (pGameObject,iTween.Hash("x",pScaleValueX,"y",pScaleValueY,"z",pScaleValueZ,"time",pTime,"loopType",iTween.LoopType.pingPong));
	}

	public static void setSpriteColor(tk2dSprite sprite, int colorNum){
		// Numbers 0 to 14 each select one RGB triple on the 0 to 255 scale; any other number
		// leaves the sprite's colour unchanged.
		if (colorNum == 0) {
			changeSpriteColor (sprite, 238, 150, 37);
		} else if (colorNum == 1) {
			changeSpriteColor (sprite, 125,143,57);
		} else if (colorNum == 2) {
			changeSpriteColor (sprite, 98,36,71);
		} else if (colorNum == 3) {
			changeSpriteColor (sprite, 189, 0, 6);
		} else if (colorNum == 4) {
			changeSpriteColor (sprite, 212, 41, 35);
		} else if (colorNum == 5) {
			changeSpriteColor (sprite, 174, 0, 0);
		} else if (colorNum == 6) {
			changeSpriteColor (sprite, 172, 208, 86);
		} else if (colorNum == 7) {
			changeSpriteColor (sprite, 125, 187, 70);
		} else if (colorNum == 8) { 
			changeSpriteColor (sprite, 251, 230, 181);
		} else if (colorNum == 9) { 
			changeSpriteColor (sprite, 227, 55, 36);
		} else if (colorNum == 10) { 
			changeSpriteColor (sprite, 235,170,45);
		} else if (colorNum == 11) { 
			changeSpriteColor (sprite, 252,149,31);
		} else if (colorNum == 12) { 
			changeSpriteColor (sprite, 149, 37, 46);
		} else if (colorNum == 13) { 
			changeSpriteColor (sprite, 255, 244, 134);
		} else if (colorNum == 14) { 
			changeSpriteColor (sprite, 140, 48, 53);
		}

	}


	public static void changeSpriteColor(tk2dSprite sprite,float rValue,float gValue,float bValue){	
		// Maps 0 to 255 onto 0 to 1, so 255 gives 1.0 and 51 gives 0.2. The three-argument Color
		// leaves alpha at 1.
		float red = rValue / 255;
		float green =  gValue / 255;
		float blue =  bValue / 255;
		sprite.color = new Color (red , green , blue );
	}

		/// <summary>
		/// Calls every Unlock_ method below, so all nine flags are written.
		/// </summary>
		public static void Buy_All(){
		Unlock_Gems();
		Unlock_Nail_Stickers();
		Unlock_Nail_Types();
		Unlock_Nail_Paints();
		Unlock_Rings();
		Unlock_BackGrounds();
		Unlock_Brclt();
		Unlock_Edge_Art();
		Unlock_Polish_Colors();
	}

	public static void Unlock_Gems(){
		// Each Unlock_ method writes false under its own key. This one's key is Unlock_Gems, and
		// Unlock_Polish_Colors writes "Unlock_Polish_Color".
		PlayerPrefsX.SetBool("Unlock_Gems", false);
	}

	public static void Unlock_Nail_Paints(){
		PlayerPrefsX.SetBool("Unlock_Nail_Paints", false);
	}

	public static void Unlock_Nail_Stickers(){
		PlayerPrefsX.SetBool("Unlock_Nail_Stickers", false);
	}

	public static void Unlock_Nail_Types(){
		PlayerPrefsX.SetBool("Unlock_Nail_Types", false);
	}

	public static void Unlock_Rings(){
		PlayerPrefsX.SetBool("Unlock_Rings", false);
	}

	public static void Unlock_BackGrounds(){
		PlayerPrefsX.SetBool("Unlock_BackGrounds", false);
	}

	public static void Unlock_Brclt(){
		PlayerPrefsX.SetBool("Unlock_Brclt", false);
	}

	public static void Unlock_Edge_Art(){
		PlayerPrefsX.SetBool("Unlock_Edge_Art", false);
	}

	public static void Unlock_Polish_Colors(){
		PlayerPrefsX.SetBool("Unlock_Polish_Color", false);
	}


}
