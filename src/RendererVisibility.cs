/*
 * Swaps the hierarchy when the sprite leaves the screen: this object moves up to the grandparent,
 * the old parent becomes its child and is deactivated, and the reverse happens when the sprite is
 * visible again. Keeping this object active lets isVisible keep reporting while the parent's
 * branch is disabled. Start needs the object to have a parent.
 */
using UnityEngine;

public class RendererVisibility : MonoBehaviour {

    public Transform oldParent;
    public Transform parentParent;
    public bool invisible;
    public SpriteRenderer spriteRenderer;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        oldParent = transform.parent;
        parentParent = oldParent.parent;
    }

    void Update()
    {
        CheckRendererVisibility();
    }

    void CheckRendererVisibility()
    {
        if (spriteRenderer.isVisible)
        {
            if (invisible)
            {
                invisible = false;
                oldParent.gameObject.SetActive(true);
                // The old parent is put back in place before this object re-attaches to it.
                oldParent.parent = parentParent;
                transform.parent = oldParent;
            }
        }
        else
        {
            if (!invisible)
            {
                invisible = true;
                // This object leaves the old parent first, so making the old parent its child
                // creates no loop.
                transform.parent = parentParent;
                oldParent.parent = this.transform;
                oldParent.gameObject.SetActive(false);
            }
        }
    }
}
