// Stand-in for Unity's UI package (Text, Image, Button, Slider, Toggle): each keeps what the
// scripts set; nothing is drawn. Button.onClick is what a tap runs. Not Unity's code.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Action onClick;

        /// <summary>A tap: runs onClick while the button is shown and can be pressed.</summary>
        public bool Press()
        {
            if (!interactable || !enabled || !gameObject.activeInHierarchy) return false;
            onClick?.Invoke();
            return true;
        }
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Toggle : Behaviour
    {
        public bool isOn = true;
    }
}
