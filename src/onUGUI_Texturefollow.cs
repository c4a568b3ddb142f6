/*
 * Keeps a UI element over a world object by placing it at the object's screen position plus Offset
 * each frame, and destroys the element otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
public class onUGUI_Texturefollow : MonoBehaviour
{
    public GameObject target;
    public Vector3 Offset;
    public RectTransform a;

    void Start()
    {
        a = GetComponent<RectTransform>();
        // The element is doubled in x and y while its z scale is kept.
        Vector3 b = a.localScale;
        b.x = 2f;
        b.y = 2f;
        a.localScale = b;
    }

    void Update()
    {
        if (target.gameObject)
        {
            gameObject.transform.position = Camera.main.WorldToScreenPoint(target.transform.position) + Offset;
        }
        else
        {
            Destroy(gameObject);
        }

    }
}
