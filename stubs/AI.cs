// Stand-in for the Unity engine's navigation agent (UnityEngine.AI.NavMeshAgent). There is no
// navmesh here: while enabled and not stopped, the agent walks straight toward its destination at
// speed and turns to face the way it goes.
using System;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        public Vector3 destination { get; private set; }
        bool hasDestination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        void Update()
        {
            Vector3 way = destination - transform.position;
            float step = speed * Time.deltaTime;
            if (!hasDestination || isStopped || way.magnitude < 1e-4f)
            {
                return;
            }
            transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
            transform.rotation = Quaternion.Euler(0, (float)(Math.Atan2(way.x, way.z) * 180.0 / Math.PI), 0);
        }
    }
}
