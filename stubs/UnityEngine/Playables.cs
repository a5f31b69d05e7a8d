// Stands in for Unity's engine: CarSelection's using line needs this namespace and uses nothing in
// it, so it holds one empty type.
namespace UnityEngine.Playables
{
    public class PlayableDirector
    {
    }
}
