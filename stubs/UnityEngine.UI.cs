// Stand-in for Unity's UI module: only the Text that src/ uses.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}
