/*
 * Generator base with a cached transform for subclasses and an AddPlayer hook that does nothing
 * here.
 */
using UnityEngine;

public class Gen : MonoBehaviour
{
    protected Transform trans;

    public virtual void AddPlayer()
    {

    }
}
