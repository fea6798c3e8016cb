// Stand-in for Unity's UI package (namespace UnityEngine.UI): the canvas scaler that canvasCode sets.
namespace UnityEngine.UI
{
    public class CanvasScaler : Behaviour
    {
        public Vector2 referenceResolution = new Vector2(800, 600);
        public float matchWidthOrHeight;
    }
}
