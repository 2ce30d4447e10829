// Stand-in for UnityEngine.AI.NavMeshAgent (plain): after SetDestination, each frame moves the transform straight
// toward the destination at speed, facing it, until within stoppingDistance.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float angularSpeed = 120f;
        public float acceleration = 8f;
        public float stoppingDistance;
        public bool isStopped;
        public Vector3 velocity;

        Vector3 target;
        bool pathSet;

        public NavMeshAgent() { }

        public Vector3 destination { get { return target; } set { SetDestination(value); } }
        public bool hasPath { get { return pathSet; } }

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            pathSet = true;
            return true;
        }

        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }

        internal override void EngineUpdate()
        {
            velocity = Vector3.zero;
            if (!pathSet || isStopped) return;
            Vector3 pos = transform.position;
            Vector3 toward = target - pos;
            float distance = toward.magnitude;
            if (distance <= stoppingDistance || distance <= 0f) return;
            float step = Mathf.Min(speed * Time.deltaTime, distance - stoppingDistance);
            Vector3 dir = toward / distance;
            transform.position = pos + dir * step;
            if (Time.deltaTime > 0f) velocity = dir * (step / Time.deltaTime);
            Vector3 flat = new Vector3(dir.x, 0f, dir.z);
            // Unlike Unity, the agent turns at once and reaches full speed at once, because
            // angularSpeed and acceleration are never read.
            if (flat.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(flat);
        }
    }
}
