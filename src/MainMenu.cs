/*
 * Menu buttons: Play loads SceneHome, and MoreGame, YinSI and KeFu each call the Android activity
 * method of the same name. Qudao_CallBack shows MoreGameButton, which keeps its scene setting
 * until then.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{

    public GameObject MoreGameButton;




    public void Play()
    {
        SceneManager.LoadScene("SceneHome");
    }

    public void Qudao_CallBack()
    {
        MoreGameButton.SetActive(true);
    }
    public void MoreGame()
    {
        // Each call gets UnityPlayer's static currentActivity and calls a method on it by name;
        // the using blocks then dispose both Java references.
        using (AndroidJavaClass actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject actObj = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                actObj.Call("MoreGame");
            }

        }
    }
    public void YinSI()
    {
        using (AndroidJavaClass actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject actObj = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                actObj.Call("YinSI");
            }

        }
    }
    public void KeFu()
    {
        using (AndroidJavaClass actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject actObj = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                actObj.Call("KeFu");
            }

        }
    }
}
