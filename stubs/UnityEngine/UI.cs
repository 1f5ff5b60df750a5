// Stand-in for Unity's UI package (not the engine): the widgets' state only, nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        /// <summary>Where a fade leaves the image: the fade itself is not drawn.</summary>
        public float alpha = 1;
        public Transform rectTransform => transform;
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => this.alpha = alpha;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        /// <summary>What the button's On Click entry calls.</summary>
        public Action onClick;
    }
}
