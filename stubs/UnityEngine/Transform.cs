// Stand-in for the Unity engine's Transform: world pose, children that follow their parent.
namespace UnityEngine
{
    /// <summary>
    /// Only a world pose is kept, with no scale, so a parent never stretches its children as it
    /// would in Unity.
    /// </summary>
    public class Transform : Component
    {
        Vector3 pose;
        Quaternion turn = Quaternion.identity;
        Transform up;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => pose;
            set => Shift(value - pose);
        }

        public Quaternion rotation
        {
            get => turn;
            set => Turn(pose, value * Quaternion.Inverse(turn));
        }

        public Transform parent
        {
            get => up;
            set
            {
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>A child by name, or a descendant by a path such as "A/B".</summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string name in path.Split('/'))
                found = found?.children.FirstOrDefault(c => c.gameObject.name == name);
            return found;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle) => Turn(point, Quaternion.AngleAxis(angle, axis));

        void Shift(Vector3 move)
        {
            pose = pose + move;
            foreach (Transform child in children)
                child.Shift(move);
        }

        void Turn(Vector3 point, Quaternion by)
        {
            pose = point + by * (pose - point);
            turn = by * turn;
            foreach (Transform child in children)
                child.Turn(point, by);
        }
    }
}
