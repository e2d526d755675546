// Replacement for the parts of 2D Toolkit the scripts use: a button that sends its message when
// tapped, a sprite that shows a named sprite of its collection, and the collection itself.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public int itemName;
    public string buttonDownSprite, buttonUpSprite, buttonPressedSprite;
    public GameObject targetObject;
    public bool isObjSent;
    public string messageName;
    public float targetScale = 1.1f;

    // A tap sends messageName to targetObject, with this button's object when isObjSent.
    void OnMouseUpAsButton()
    {
        if (!enabled || targetObject == null || string.IsNullOrEmpty(messageName))
            return;
        if (isObjSent)
            targetObject.SendMessage(messageName, gameObject);
        else
            targetObject.SendMessage(messageName);
    }
}

public class tk2dSprite : MonoBehaviour
{
    public tk2dSpriteCollectionData Collection;
    public int SortingOrder;
    public Color color = Color.white;

    public string CurrentSpriteName { get; private set; }

    public void SetSprite(string spriteName) { CurrentSpriteName = spriteName; }
}

public class tk2dSpriteCollectionData : Object
{
    public tk2dSpriteCollectionData(string name) { this.name = name; }
}
