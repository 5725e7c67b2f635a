// This project's own stand-in for Unity's 3D physics types the 2D game still names (not Unity's
// code): no 3D body is simulated and no 3D contact is raised; the values set are kept. See README.
namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public partial class Collider : Component
    {
        public bool enabled { get; set; } = true;
        /// <summary>No 3D shape is kept: the bounds sit at the object's position with no size.</summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public partial class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; } = 1f;
        public bool isKinematic { get; set; }
        /// <summary>Impulses and velocity changes apply at once; forces would need the 3D simulation, which does not run.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            if (mode == ForceMode.Impulse) velocity += force / mass;
            else if (mode == ForceMode.VelocityChange) velocity += force;
        }
    }

    public partial struct ContactPoint
    {
        public Vector3 point { get; internal set; }
    }

    public partial class Collision
    {
        public GameObject gameObject { get; internal set; }
        public ContactPoint[] contacts { get; internal set; } = new ContactPoint[0];
    }

    public partial class ControllerColliderHit { }
}
