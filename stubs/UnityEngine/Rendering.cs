// Stand-in for Unity's render pipeline settings: the pipeline asset in use is only kept, since
// nothing is drawn here.
namespace UnityEngine.Rendering
{
    public abstract class RenderPipelineAsset : ScriptableObject { }

    public static class GraphicsSettings
    {
        public static RenderPipelineAsset renderPipelineAsset { get; set; }
    }
}

namespace UnityEngine.Experimental.Rendering.LightweightPipeline
{
    public class LightweightPipelineAsset : UnityEngine.Rendering.RenderPipelineAsset { }
}
