// Stand-in for the Unity engine: plain components and assets with only the members that are called.
namespace UnityEngine
{
    public class Material : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Terrain : Behaviour
    {
    }

    public class SkinnedMeshRenderer : Component
    {
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        private float end = -1;

        // a clip of one second of game time
        public bool isPlaying => Time.time < end;

        public void Play()
        {
            end = Time.time + 1;
        }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
        }
    }
}
