using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is one process-wide scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a fresh SceneHome, built by the example's builder and loaded as the menu's
/// Play does, with PlayerPrefs in a file of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly PlayerController player;
    protected readonly CanvasManager canvas;

    protected GameTest()
    {
        Host.PrefsFile = Path.GetTempFileName();
        Time.timeScale = 1;
        Scenes.Register();
        Load("SceneHome");
        player = Find("FPSController").GetComponent<PlayerController>();
        canvas = Find("Canvas").GetComponent<CanvasManager>();
    }

    public void Dispose()
    {
        File.Delete(Host.PrefsFile);
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Host.Log.Clear();
        Host.Frame();
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>Stands in front of the named interactable, looking at it, for one frame.</summary>
    protected void Aim(string name)
    {
        Vector3 target = Find(name).transform.position;
        player.transform.position = new Vector3(target.x, target.y - 0.8f, target.z - 1);
        player.transform.rotation = Quaternion.identity;
        Host.Frame();
    }

    /// <summary>Aims at the named interactable and taps the button, then lets a frame pass.</summary>
    protected void Use(string name)
    {
        Aim(name);
        Tap();
        Host.Frame();
    }

    protected void Tap()
    {
        player.interactableImage.GetComponent<Button>().onClick.Invoke();
    }

    protected static void Wait(float seconds)
    {
        Host.Frame((int)Math.Ceiling(seconds / Host.Step));
    }

    protected string Reminder => player.remindTxtObject.activeSelf ? player.remindTxtObject.transform.GetChild(0).GetComponent<Text>().text : "";
    protected string ButtonText => player.interactableTxt.text;

    protected static int Logged(string line)
    {
        return Host.Log.Count(l => l == line);
    }

    protected static string Played(GameObject obj)
    {
        return obj.GetComponent<Animator>().state;
    }

    protected Transform Carried => Find("itempos").transform;
}
