using UnityEngine;

/// <summary>
/// A board object that hurts on contact until it is destroyed; each kind breaks apart its own way.
/// </summary>
public abstract class Spike : OBJ
{
    /// <summary>
    /// The body, whose Collider2D does the hurting.
    /// </summary>
    public GameObject obj;

    public GameObject effect;

    /// <summary>
    /// The group of pieces the spike breaks into.
    /// </summary>
    public Transform particle;

    public abstract void Destroy();
}
