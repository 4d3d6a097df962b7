// Stand-in for the Unity engine, not Unity's code: plain physics. Colliders are spheres at their
// object's position, the world has a flat floor at y = 0 on layer 0.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
        internal virtual float Radius => 0f;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius => radius;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Vector3 moveDirection { get; internal set; }
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        float fallSpeed;
        public bool isGrounded { get; private set; }
        internal override float Radius => radius;

        // Moves, stops at the floor, and reports the non-trigger colliders it ends up touching.
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
            foreach (var c in Host.Components<Collider>())
                if (c != this && !c.isTrigger && Host.Touch(this, c))
                    Host.Send(go, "OnControllerColliderHit", new ControllerColliderHit { collider = c, moveDirection = motion.normalized });
        }

        // Speed per second, horizontal; gravity pulls the object down to the floor.
        public bool SimpleMove(Vector3 speed)
        {
            fallSpeed = isGrounded ? 0 : fallSpeed + Physics.gravity.y * Time.deltaTime;
            Move(new Vector3(speed.x, fallSpeed, speed.z) * Time.deltaTime);
            return isGrounded;
        }
    }

    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public static class Physics
    {
        public static Vector3 gravity = new(0, -9.81f, 0);

        // The nearest hit of the floor and the sphere colliders on the mask's layers.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            Vector3 o = ray.origin, d = ray.direction;
            float nearest = float.PositiveInfinity;
            if ((layerMask & 1) != 0 && d.y < 0 && o.y >= 0) nearest = -o.y / d.y;
            foreach (var c in Host.Components<Collider>())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore) continue;
                Vector3 m = o - c.transform.position;
                float b = Vector3.Dot(m, d), disc = b * b - Vector3.Dot(m, m) + c.Radius * c.Radius, t = -b - MathF.Sqrt(disc);
                if (disc >= 0 && t >= 0 && t < nearest) nearest = t;
            }
            hitInfo = new RaycastHit { point = o + d * nearest };
            return nearest <= maxDistance;
        }
    }
}
