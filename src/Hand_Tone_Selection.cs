using UnityEngine;
/// <summary>
/// Actualy here we are using "tk2dButton" Not a "Button", So we have "itemName".
/// And this "itemName" will be assigned from the "Manicure_Spa_Manager" script.
/// </summary>
public class Hand_Tone_Selection : MonoBehaviour {

	/// <summary>
	/// It's using to store the hand sprites.
	/// </summary>
	public Sprite[] Hand_Sprites;

	// Use this for initialization
	void Start () {
        KeyValues.scene_Number = 2; //for saving purpose
    }

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// How to manage the hand tone changing?
	/// For this we use if condition here.
	/// if we are using "Button" we can manage this by switch condition without if condition here.
	/// But here we have to use if condition and we are using "itemName" to get the correct button.
	/// </summary>
	/// <param name="selectedTone">Selected tone.</param>
	public void Change_Hand_Tone (GameObject selectedTone) {
        Click_Particle(selectedTone);                                                   //Click Effect
                                                                                        // You can remove this line or not, if you want.
        GameObject.Find ("next").transform.position = new Vector2 (2.41f, 2.53f);
		// The saved index and the shown sprite come from the same itemName, so they match.
		KeyValues.HandIndex = selectedTone.GetComponent<tk2dButton> ().itemName;		// for saving purpose
		// itemName is used directly as the sprite index, so each tone button's itemName must lie
		// between 0 and Hand_Sprites.Length - 1.
		GameObject.Find ("Hand").GetComponent<SpriteRenderer> ().sprite = Hand_Sprites [selectedTone.GetComponent<tk2dButton> ().itemName];
	}
    public void Click_Particle(GameObject clicked_obj)
    {
        // clicked Sound
        GameObject.Find("Win_Sound").GetComponent<AudioSource>().Play();

        // Integer Random.Range excludes the upper bound, so num runs 1 to 4 and picks one of "P1"
        // to "P4".
        int num = Random.Range(1, 5);
        // The particle is moved onto the clicked object first, so the sparkle plays there.
        GameObject.Find("P" + num).transform.position = clicked_obj.transform.position;
        GameObject.Find("P" + num).GetComponent<ParticleSystem>().Play();
    }
    /// <summary>
    /// When we are pressing the "next" button, it will call this one.
    /// </summary>
    public void Next () {
        Click_Particle(GameObject.Find("next"));
        Application.LoadLevel("Spa_Scene");
	}

	/// <summary>
	/// When we are pressing the back button, it will call this one.
	/// </summary>
	public void Back () {
        Destroy(GameObject.Find("Sounds"));
        Application.LoadLevel("Selection_Spa_Or_Nail_Design");
	}

}
