// Stand-in for the Unity engine's drawing, event-system and UI types (UnityEngine): the members this project
// calls. Drawing does nothing, as no renderer is rebuilt here.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static void DrawRay(Vector3 from, Vector3 direction)
        {
        }
    }

    public static class GL
    {
        public const int LINES = 1;
        public const int QUADS = 7;

        public static void Begin(int mode)
        {
        }

        public static void End()
        {
        }

        public static void Color(Color color)
        {
        }

        public static void Vertex(Vector3 vertex)
        {
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string shaderName)
        {
            // The engine returns null for a shader name it cannot find, but this stub returns a
            // new shader for any name.
            Shader shader = new Shader();
            shader.name = shaderName;
            return shader;
        }
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
        }

        public void SetInt(string propertyName, int value)
        {
        }

        public bool SetPass(int pass)
        {
            return true;
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum BlendMode
    {
        SrcAlpha = 5,
        OneMinusSrcAlpha = 10
    }

    public enum CullMode
    {
        Off = 0
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color;
    }
}
