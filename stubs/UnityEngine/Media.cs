// Stand-in for the Unity engine (not Unity itself): animation, sound, sprites, UI and scene loading.
// An Animator's clips are host data: each state names the methods that its animation events call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public Dictionary<string, string[]> events = new Dictionary<string, string[]>();
        public string defaultState;
        string state;

        public void Play(string stateName) => state = stateName;

        void OnEnable() => state = defaultState ?? state;

        void Update()
        {
            string played = state;
            state = null;
            if (played != null && events.TryGetValue(played, out string[] names))
                foreach (string n in names) gameObject.SendMessage(n);
        }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1, pitch = 1;
        public AudioClip clip;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip sound) => Console.WriteLine($"{name} plays {sound?.name}");
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of this frame every object goes and that scene is built.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}
