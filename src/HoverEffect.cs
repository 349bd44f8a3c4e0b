using UnityEngine;

/// <summary>
/// OnMouseOver and OnMouseExit only fire on objects with a collider, so a BoxCollider is always
/// added.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
[DisallowMultipleComponent]
public class HoverEffect : MonoBehaviour
{

    //this for texture related to normal texture of a game object

    public Texture NormalTexxture;
    public Texture HoverTexture;
    private void OnMouseOver()
    {
        // With no texture assigned, the current texture stays as it is.
        if (HoverTexture)
        {
            GetComponent<Renderer>().material.mainTexture = HoverTexture;
        }
    }
    private void OnMouseExit()
    {
        if (NormalTexxture)
        {
            GetComponent<Renderer>().material.mainTexture = NormalTexxture;
        }
    }
}
