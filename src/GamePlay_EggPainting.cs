/*
 * Caches the tk2dCamera camera on start and can turn the mouse position into a world point through
 * Camera.main.
 */
using UnityEngine;

public class GamePlay_EggPainting : MonoBehaviour {

    private Vector3 MyparticalPoint;
    public GameObject Clown_Obj;
    private Camera _camera;
    private Texture2D _screenShot;
    bool IsDialogBoxOpen = true;
    // Use this for initialization
    void Start () {
        _camera = GameObject.Find("tk2dCamera").GetComponent<Camera>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}


    Vector3 getPostion()
    { 
        // A depth of 10 places the point 10 units in front of the camera.
        MyparticalPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        return MyparticalPoint;
    }
    
}
