// Stand-in for Unity's engine, written for these scripts: the UI, AI, scene, serialization and TextMeshPro parts they call.
using System;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color;
        public float fillAmount = 1;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        bool going;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return going = true;
        }

        // plain rule: straight toward the destination at its speed
        internal override void Step(float dt)
        {
            if (going && enabled) transform.position = Vector3.MoveTowards(transform.position, destination, speed * dt);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int current = -1, next = -1;
        // the host's builder of the scene of an index
        public static Action<int> build;

        // takes effect at the end of the frame
        public static void LoadScene(int sceneBuildIndex) { next = sceneBuildIndex; }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAs : Attribute { public FormerlySerializedAs(string oldName) { } }
}
