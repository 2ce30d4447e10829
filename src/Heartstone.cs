/*
 * Scene object kept in the static me by its last Awake, with start_atk and click as entry points
 * for other code.
 */
using UnityEngine;

public class Heartstone : MonoBehaviour
{
    public static Heartstone me { get; private set; }

    void Awake()
    {
        me = this;
    }

    public void start_atk()
    {
    }

    public void click(Item it)
    {
    }
}
