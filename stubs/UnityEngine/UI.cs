//A plain stand-in for the Unity engine's UI text, only what the game's scripts and the example call.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}
