// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events), TextMesh Pro (TMPro) and scene
// loading (UnityEngine.SceneManagement): state only; Player.cs presses, slides and loads.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in calls)
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls)
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : Component
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Component
    {
        public float minValue;
        public float maxValue = 1;
        public bool wholeNumbers;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        float current;

        // Clamped (and rounded for whole numbers); a change fires onValueChanged.
        public float value
        {
            get { return current; }
            set
            {
                // Math.Clamp throws an ArgumentException when minValue is above maxValue, unlike
                // Unity's Slider, whose Mathf.Clamp does not throw.
                float v = Math.Clamp(value, minValue, maxValue);
                if (wholeNumbers)
                {
                    v = MathF.Round(v);
                }
                if (v != current)
                {
                    current = v;
                    onValueChanged.Invoke(v);
                }
            }
        }
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // Deferred to the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Player.Load(sceneName);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Player.Load(sceneBuildIndex);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Player.sceneName };
        }
    }
}
