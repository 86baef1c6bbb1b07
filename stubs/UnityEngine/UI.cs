// Stand-in for the Unity engine: the UI controls with only the members that are called.
using System;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        public float maxValue = 1;
        private float _value;

        public float value
        {
            get { return _value; }
            set { _value = Math.Clamp(value, 0, maxValue); }
        }
    }

    public class ToggleGroup : Behaviour
    {
    }

    // turning one toggle on turns the others of its group off
    public class Toggle : Behaviour
    {
        public ToggleGroup group;
        private bool _isOn;

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                _isOn = value;
                if (value && group != null)
                {
                    foreach (var other in FindObjectsOfType<Toggle>(true).Where(t => t.group == group && t != this))
                    {
                        other._isOn = false;
                    }
                }
            }
        }
    }

    public class Dropdown : Behaviour
    {
        public int value;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}
