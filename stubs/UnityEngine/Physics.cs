// Stand-in for the Unity engine: sphere colliders and bodies that move by their velocity; no real physics.
namespace UnityEngine;

public class Collider : Component
{
    public float radius = 0.5f;
    public bool isTrigger;
}

public class Collision
{
    public GameObject gameObject;
}

public struct RaycastHit
{
    public Vector3 point;
    public float distance;
    public Collider collider;
    public Transform transform => collider.transform;
}

[System.Flags]
public enum RigidbodyConstraints
{
    None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
    FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public RigidbodyConstraints constraints;

    // Moves the object by its velocity for one frame, except along the frozen axes.
    internal void Move()
    {
        var v = velocity;
        if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
        if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
        if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
        transform.position += v * Time.deltaTime;
    }
}
