// Stand-in for the Unity engine and Unity Ads: only what AdsManager calls, and the least that the
// host (example/, tests/) needs to play frames. No network is reached.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float unscaledDeltaTime { get; private set; }

        // Plays one frame of the given length on the object: Update, then the Invoke calls that have come due.
        public static void PlayFrame(GameObject gameObject, float deltaTime)
        {
            unscaledDeltaTime = deltaTime;
            gameObject.SendMessage("Update");
            foreach (MonoBehaviour behaviour in gameObject.behaviours)
            {
                behaviour.RunInvokes(deltaTime);
            }
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public class GameObject
    {
        static List<GameObject> all = new List<GameObject>();
        internal List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        public string name;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public static GameObject Find(string name)
        {
            return all.Find(o => o.activeSelf && o.name == name);
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T behaviour = new T();
            behaviour.gameObject = this;
            behaviours.Add(behaviour);
            return behaviour;
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in behaviours)
            {
                received = behaviour.Receive(methodName) || received;
            }
            if (!received)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject;
        float playedTime;
        List<(string methodName, float dueTime)> invokes = new List<(string, float)>();

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add((methodName, playedTime + time));
        }

        internal bool Receive(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, null);
            return method != null;
        }

        internal void RunInvokes(float deltaTime)
        {
            playedTime = playedTime + deltaTime;
            foreach ((string methodName, float dueTime) due in invokes.FindAll(i => i.dueTime <= playedTime))
            {
                invokes.Remove(due);
                Receive(due.methodName);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized;
        // Set only by a test: the next video is skipped.
        public static bool skipNextShow;

        /// <summary>
        /// Initialize takes effect at once and ignores gameId and testMode, whereas real Unity Ads
        /// initializes in the background and is not ready until it has heard back from its servers.
        /// </summary>
        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        // A placement is ready once Initialize has run.
        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Unity Ads shows " + placementId);
            ShowResult result = skipNextShow ? ShowResult.Skipped : ShowResult.Finished;
            skipNextShow = false;
            showOptions.resultCallback?.Invoke(result);
        }

        public static void Show()
        {
            Debug.Log("Unity Ads shows its default placement");
        }
    }
}
