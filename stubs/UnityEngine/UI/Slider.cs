/*
 * Stand-in for the Unity engine: UnityEngine.UI.Slider. value is kept within minValue..maxValue
 * (rounded when wholeNumbers); a new value calls the onValueChanged listeners. Set the range
 * before the value.
 */
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        float _value;
        public float minValue = 0f;
        public float maxValue = 1f;
        public bool wholeNumbers;
        public SliderEvent onValueChanged = new SliderEvent();

        public float value
        {
            get { return _value; }
            set { float v = Fit(value); if (v == _value) return; _value = v; onValueChanged.Invoke(v); }
        }

        float Fit(float v)
        {
            float lo = Math.Min(minValue, maxValue), hi = Math.Max(minValue, maxValue);
            v = v < lo ? lo : (v > hi ? hi : v);
            return wholeNumbers ? (float)Math.Round(v) : v;
        }
    }
}
