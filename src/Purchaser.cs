using UnityEngine;

/// <summary>
/// Buys the in-app products from the store and unlocks what was paid for. It makes its own object,
/// kept across scene loads, when no scene holds one.
/// </summary>
public class Purchaser : MonoBehaviour {

	/// <summary>
	/// In Store_Scene's order: the index passed to BuyInapp picks the product.
	/// </summary>
	static string[] Products = { "unlock_all", "unlock_gems", "unlock_nail_paints", "unlock_nail_stickers", "unlock_nail_types",
		"unlock_rings", "unlock_backgrounds", "unlock_brclt", "unlock_edge_arts", "unlock_polish_color" };

	private static Purchaser _instance;

	public static Purchaser Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<Purchaser>();
				if (_instance == null)
					_instance = new GameObject ("Purchaser").AddComponent<Purchaser> ();
				DontDestroyOnLoad (_instance.gameObject);
			}
			return _instance;
		}
	}

	/// <summary>
	/// Only a paid answer from the store unlocks anything.
	/// </summary>
	public void BuyInapp(int index){

		string error = AppStore.Purchase (Products [index]);
		if (error != null) {
			Debug.Log ("Purchaser:: " + Products [index] + " not bought: " + error);
			return;
		}
		Debug.Log ("Purchaser:: " + Products [index] + " bought");

		switch (index) {
		case 0:
			Utils.Buy_All ();
			break;
		case 1:
			Utils.Unlock_Gems ();
			break;
		case 2:
			Utils.Unlock_Nail_Paints ();
			break;
		case 3:
			Utils.Unlock_Nail_Stickers ();
			break;
		case 4:
			Utils.Unlock_Nail_Types ();
			break;
		case 5:
			Utils.Unlock_Rings ();
			break;
		case 6:
			Utils.Unlock_BackGrounds ();
			break;
		case 7:
			Utils.Unlock_Brclt ();
			break;
		case 8:
			Utils.Unlock_Edge_Art ();
			break;
		case 9:
			Utils.Unlock_Polish_Colors ();
			break;
		}
	}
}
