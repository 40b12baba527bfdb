// Stand-in for Unity's UI (UnityEngine.UI), scene loading (UnityEngine.SceneManagement) and
// TextMeshPro (TMPro): the state the scripts set and read, with nothing drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RectTransform
    {
        public Rect rect;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public RectTransform rectTransform = new RectTransform();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static int? loaded;

        /// <summary>The host's part: the builder that makes scene index, as the editor's scene file would.</summary>
        public static void AddScene(int index, Action builder) => builders[index] = builder;

        /// <summary>The first load happens at once; later ones replace the scene at the end of the frame.</summary>
        public static void LoadScene(int index)
        {
            if (loaded == null) Load(index);
            else Host.sceneToLoad = index;
        }

        internal static void Load(int index)
        {
            loaded = index;
            Host.Build(builders[index]);
        }
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : Behaviour
    {
        public int value;
    }

    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
