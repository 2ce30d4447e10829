/*
 * Moves the object around the four corners of its parent's rect, from top-left to top-right,
 * bottom-right and bottom-left, at a fixed speed. The corners are half the parent's size from its
 * local origin, so they match the rect when the pivot is centred. ido records which corner is
 * next.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIAnimation : MonoBehaviour
{
    /// <summary>
    /// Local units a second, applied through Time.deltaTime.
    /// </summary>
    public float speed = 250;
    private RectTransform tr;
    /// <summary>
    /// Corner being approached, 0 to 3; any other value stops the motion.
    /// </summary>
    public int ido;
    public Vector2 scale;
    public bool rotation_around_parent;

    // Start is called before the first frame update
    private void Start()
    {
        tr = transform.parent.GetComponent<RectTransform>();
        // Read once, so later changes to the parent's size are not followed.
        scale = tr.sizeDelta;
    }

    // Update is called once per frame
    private void Update()
    {
        if (rotation_around_parent)
        {
            if (ido == 0)
            {
                Vector3 pos = new Vector3(-scale.x / 2, scale.y / 2, 0);
                transform.localPosition =
                    Vector3.MoveTowards(transform.localPosition, pos, Time.deltaTime * speed);
                // MoveTowards lands exactly on the target when the step reaches it, so the
                // equality test fires. With a 200 by 100 parent the top edge is 200 units, 0.8
                // seconds at 250.
                if (transform.localPosition == pos)
                {
                    ido = 1;
                }
            }
            else if (ido == 1)
            {
                Vector3 pos = new Vector3(scale.x / 2, scale.y / 2, 0);
                transform.localPosition =
                    Vector3.MoveTowards(transform.localPosition, pos, Time.deltaTime * speed);
                if (transform.localPosition == pos)
                {
                    ido = 2;
                }
            }
            else if (ido == 2)
            {
                Vector3 pos = new Vector3(scale.x / 2, -scale.y / 2, 0);
                transform.localPosition =
                    Vector3.MoveTowards(transform.localPosition, pos, Time.deltaTime * speed);
                if (transform.localPosition == pos)
                {
                    ido = 3;
                }
            }
            else if (ido == 3)
            {
                Vector3 pos = new Vector3(-scale.x / 2, -scale.y / 2, 0);
                transform.localPosition =
                    Vector3.MoveTowards(transform.localPosition, pos, Time.deltaTime * speed);
                if (transform.localPosition == pos)
                {
                    ido = 0;
                }
            }
        }
    }
}
