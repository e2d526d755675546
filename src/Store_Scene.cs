/*
 * Store screen whose buttons each play the click sound, log a tag and pass a fixed product index
 * from 0 to 9 to Purchaser.Instance.BuyInapp. Back returns to the scene named in
 * KeyValues.Last_Scene.
 */
using UnityEngine;


public class Store_Scene : MonoBehaviour {

		public Store_Scene() {
		}
		void Start () {
		}
		void Update () {
		}

		public void Back(){
			Click_Sound ();
		Debug.Log ("Cross_Button");
		// Coming from Scene_1, no scene loads: the camera moves back to the origin at z -10,
		// itemPurchased is flagged and Last_Scene becomes Store_Scene. Any other recorded scene,
		// such as Scene_2, is reloaded.
		if (KeyValues.Last_Scene == "Scene_1") {
			GameObject.Find ("tk2dCamera").transform.position = new Vector3 (0, 0, -10);
			KeyValues.itemPurchased = true;
			KeyValues.Last_Scene = "Store_Scene";
		} else {
			Application.LoadLevel (KeyValues.Last_Scene);
		}
		}
		public void unlock_all(){
			Click_Sound ();
		Debug.LogError ("UnLockAll");
		Purchaser.Instance.BuyInapp (0);
		}
		public void unlock_gems(){
			Click_Sound ();
			Debug.LogError ("unlock_gems");
			Purchaser.Instance.BuyInapp (1);
		}
		public void unlock_nail_paints(){
			Click_Sound ();
			Debug.LogError("unlock_nail_paints");
			Purchaser.Instance.BuyInapp (2);
		}
		public void unlock_nail_stickers(){
			Click_Sound ();
			Debug.LogError("unlock_nail_stickers");
			Purchaser.Instance.BuyInapp (3);
		}
		public void unlock_nail_types(){
			Click_Sound ();
			Debug.LogError("unlock_nail_types");
			Purchaser.Instance.BuyInapp (4);
		}
		public void unlock_rings(){
			Click_Sound ();
			Debug.LogError("unlock_rings");
			Purchaser.Instance.BuyInapp (5);
		}
		public void unlock_backgrounds(){
			Click_Sound ();
			Debug.LogError("unlock_backgrounds");
			Purchaser.Instance.BuyInapp (6);
		}
		public void unlock_brclt(){
			Click_Sound ();
			Debug.LogError("unlock_brclt");
			Purchaser.Instance.BuyInapp (7);
		}
		public void unlock_edge_arts(){
			Click_Sound ();
			Debug.LogError("unlock_edge_arts");
			Purchaser.Instance.BuyInapp (8);
		}
		public void unlock_polish_color(){
			Click_Sound ();
			Debug.LogError("unlock_polish_color");
			Purchaser.Instance.BuyInapp (9);
		}
		

		public void Click_Sound(){
			// Needs an object named Click_Sound with an AudioSource in the loaded scene.
			GameObject.Find("Click_Sound").GetComponent<AudioSource> ().Play();
		}
}
