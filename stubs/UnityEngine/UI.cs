// Stand-in for Unity's UnityEngine.UI (Button, SpriteState, Image, RawImage, Scrollbar): draws
// nothing, keeps what was set so the host can read it back. Not Unity's own code.
namespace UnityEngine.UI
{
    public struct SpriteState
    {
        public Sprite highlightedSprite, pressedSprite, disabledSprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public SpriteState spriteState;

        /// <summary>Host.Selected reads the button selected last.</summary>
        public void Select() { Host.Selected = this; }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;

        // Host side: the alpha the last CrossFadeAlpha faded to.
        public float alpha = 1;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { this.alpha = alpha; }
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }
}
