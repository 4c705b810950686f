// Stand-in for the Unity engine (UnityEngine): Rigidbody. No physics engine and no collision response: in each
// physics step a body that is not kinematic moves by its velocity (and falls with gravity when useGravity is
// set, as Unity's default is), and MovePosition places the body at the next step.
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        // The awoken bodies of scene objects, in the order they woke.
        internal static readonly List<Rigidbody> all = new List<Rigidbody>();
        static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;
        bool moving;
        Vector3 moveTarget;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        public void MovePosition(Vector3 position) { moveTarget = position; moving = true; }

        internal override void EngineAwake() { if (!all.Contains(this)) all.Add(this); }
        internal override void EngineDestroy() { all.Remove(this); }

        internal void Advance(float dt)
        {
            if (destroyed || !Engine.IsActive(gameObject)) return;
            if (moving)
            {
                moving = false;
                transform.position = moveTarget;
                return;
            }
            if (isKinematic) return;
            if (useGravity) velocity += gravity * dt;
            transform.position += velocity * dt;
        }
    }
}
