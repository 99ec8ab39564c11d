// Stand-in for the Unity engine (no engine here): sprites and renderers with nothing drawn, and a
// character controller on a flat ground at y = 0 with no colliders. Only the members that src/ and the example call.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class Renderer : Component
    {
        // Set by the host: whether a camera sees it.
        public bool isVisible = true;
        public bool castShadows;
        public bool receiveShadows;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public enum CollisionFlags { None }

    public class CharacterController : Component
    {
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            if (p.y < 0f) p.y = 0f;
            transform.position = p;
        }
    }
}
