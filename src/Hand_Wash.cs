/*
 * Runs the hand-wash step: it shows the chosen hand, moves the soap to the origin when Soap is
 * pressed, and on the first Water press starts a timed wash. The wash cycles three water sprites
 * twice, half a second apart, while it fades every soap object from 0.9 down to 0 alpha. It then
 * plays the smoke particles, removes the water and upper-layer objects and places the Next object.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class Hand_Wash : MonoBehaviour
{
    public Sprite[] HandImages;
    public Sprite[] WaterImages;
    public GameObject Hand;
    public GameObject SoapObject;
    private Vector3 screenPoint;
    private Vector3 offset;

    // Use this for initialization

    void Start()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        SetHandImage();

        if (!KeyValues.isAdFree)
        {
            AdsUtility.showAd(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// washBtnClicked also keeps the wash coroutine from being started twice.
    /// </summary>
    bool soapBtnClicked = false, washBtnClicked = false;

    public void Soap(GameObject soapObject)
    {
        soapBtnClicked = true;
        
        // Looks the soap up by name rather than using the parameter, and puts it at the world
        // origin.
        GameObject.Find("SoapObject").GetComponent<Transform>().position = new Vector3(0, 0, 0);
    }

    public void Water(GameObject washObject)
    {
        // The wash runs once: it ends by destroying WaterObject.
        if (washBtnClicked)
            return;
        washBtnClicked = true;

        // Shows the first child sprite of the pressed water button.
        washObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("WaterObject").GetComponent<AudioSource>().Play();
        // Removing the iTween component stops any tween still running on the button.
        Destroy(washObject.GetComponent<iTween>());
        changeWaterSprite();
    }

    void changeWaterSprite()
    {
        GameObject.Find("WaterObject").GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(Wait());
    }

    /// <summary>
    /// Sets alpha on every object whose name contains SoapObject, so clones fade too, and each
    /// needs a SpriteRenderer.
    /// </summary>
    void FadeSoapClone(float alpha)
    {
        GameObject[] allObjects = FindObjectsOfType<GameObject>();

        for (int j = 0; j < allObjects.Length; j++)
        {
            // Contains also matches renamed copies such as "SoapObject(Clone)".
            if (allObjects[j].name.Contains("SoapObject"))
            {
                // Setting RGB to 1 replaces any earlier tint, so only the alpha changes.
                allObjects[j].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
            }
        }
    }

    IEnumerator Wait()
    {
        // WaterImages needs at least three sprites; the six waits make the whole wash take 3
        // seconds.
        yield return new WaitForSeconds(0.5f);

        GameObject.Find("WaterObject").GetComponent<SpriteRenderer>().sprite = WaterImages[0];
        FadeSoapClone(0.9f);
        yield return new WaitForSeconds(0.5f);
        
        GameObject.Find("WaterObject").GetComponent<SpriteRenderer>().sprite = WaterImages[1];
        FadeSoapClone(0.7f);
        yield return new WaitForSeconds(0.5f);
        
        GameObject.Find("WaterObject").GetComponent<SpriteRenderer>().sprite = WaterImages[2];
        FadeSoapClone(0.5f);
        yield return new WaitForSeconds(0.5f);
        
        GameObject.Find("WaterObject").GetComponent<SpriteRenderer>().sprite = WaterImages[0];
        FadeSoapClone(0.3f);
        yield return new WaitForSeconds(0.5f);
        
        GameObject.Find("WaterObject").GetComponent<SpriteRenderer>().sprite = WaterImages[1];
        FadeSoapClone(0.1f);
        yield return new WaitForSeconds(0.5f);
        
        GameObject.Find("WaterObject").GetComponent<SpriteRenderer>().sprite = WaterImages[2];


        // After the last frame the soap is made fully transparent and the water and upper layer
        // are destroyed.
        GameObject.Find("brushSmoke").GetComponent<ParticleSystem>().Play();
        FadeSoapClone(0f);

        Destroy(GameObject.Find("WaterObject"));
        Destroy(GameObject.Find("UperLayer"));

        // Next is placed at (1.67, -2.79) only once the wash has finished.
        GameObject.Find("Next").transform.position = new Vector2(1.67f, -2.79f);
    } 

    public void UpperLayer()
    {
        Debug.Log("Inside Upper Layer");
        if (soapBtnClicked)
        {

        }
        else if (washBtnClicked)
        {

        }
    }

    public void SetHandImage()
    {
        // Values outside 1 to 4, including 0 when no hand was chosen, leave the sprite as it is;
        // HandImages needs four entries.
        switch (KeyValues.handNumber)
        {
            case 1:
                Hand.GetComponent<SpriteRenderer>().sprite = HandImages[0];
                break;
            case 2:
                Hand.GetComponent<SpriteRenderer>().sprite = HandImages[1];
                break;
            case 3:
                Hand.GetComponent<SpriteRenderer>().sprite = HandImages[2];
                break;
            case 4:
                Hand.GetComponent<SpriteRenderer>().sprite = HandImages[3];
                break;
        }
    }
    public void Back()
    {
        Application.LoadLevel("Hand_Selection");
    }
    public void Next()
    {
        Application.LoadLevel("Clean_Nails");
    }
}
