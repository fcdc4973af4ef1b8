// Stand-in for the Unity engine's services to the game (Time, Input, PlayerPrefs, SceneManager) and
// for the phone's Android activity behind AndroidJavaClass / AndroidJavaObject. That activity is
// the phone's ad and store layer: here it only writes "activity: Method(args)" to Host.Log and
// never calls the game back.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time;
        public static float deltaTime => Host.Step * timeScale;
    }

    public enum KeyCode
    {
        None = 0,
        B = 98,
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keysDown.Contains(key);
        }
    }

    /// <summary>Values kept as key=value lines in Host.PrefsFile, so they last to the next run.</summary>
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue = 0)
        {
            return Read().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value.ToString();
            File.WriteAllLines(Host.PrefsFile, values.Select(v => v.Key + "=" + v.Value));
        }

        static Dictionary<string, string> Read()
        {
            if (!File.Exists(Host.PrefsFile))
            {
                return new Dictionary<string, string>();
            }
            return File.ReadAllLines(Host.PrefsFile).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
        }
    }

    public class AndroidJavaObject : System.IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)new AndroidJavaObject(fieldName);
        }

        public void Call(string methodName, params object[] args)
        {
            Host.Write($"activity: {methodName}({string.Join(", ", args)})");
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Ends the current scene's objects and builds the named one, if the host registered it.</summary>
        public static void LoadScene(string sceneName)
        {
            Host.Load(sceneName);
        }
    }
}
