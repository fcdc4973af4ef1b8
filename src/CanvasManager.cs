/*
 * Drives the game's UI: pausing through Time.timeScale, map travel to the park or coffee shop, ID
 * card choice, a four-digit dial lock, a three-page panel and video unlocks. GoPark and GoCoffee
 * find FPSController and AudioManager by name, teleport the player with its CharacterController
 * off, wake that area's enemy and swap the music. Up and Down keep mimanum1–4 within 0–9 and copy
 * each into its Text, and OKClick tests them against a fixed code. Video_CallBack stores unlocks
 * in PlayerPrefs, and Start reads them back to hide locks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CanvasManager : MonoBehaviour
{
    public GameObject light;
    public GameObject fadeUI;
    /// <summary>
    /// Teleport targets used by GoPark and GoCoffee.
    /// </summary>
    public Transform parkPos,coffeePos;
    public GameObject MapUI;
    public GameObject PaperUI;
    public GameObject parkRod;
    public GameObject coffeeRod;

    public GameObject SelectIDUI;
    /// <summary>
    /// Indexed by the num given to SelectIDCard; index 3 is the card counted as the right ID.
    /// </summary>
    public GameObject[] idPrefab;
    public GameObject MiMaUI,WinUI,GameOverUI;

    public Text mima1;
    public Text mima2;
    public Text mima3;
    public Text mima4;
    /// <summary>
    /// Dial digits checked by OKClick; Up and Down change them one step at a time and write each to
    /// its mima Text.
    /// </summary>
    public int mimanum1;
    public int mimanum2;
    public int mimanum3;
    public int mimanum4;
    public Text PaperTxt;

    public GameObject pausePanel;

    public GameObject coffeeButton,parkButton;
    public GameObject remindText;

    public GameObject TipsUI;

    /// <summary>
    /// locks[i] pairs with the PlayerPrefs key "video" plus i.
    /// </summary>
    public GameObject[] locks;

    public GameObject page1,page2,page3;
    /// <summary>
    /// Starts at 0, the first page; Next and Pre move it between 0 and 2.
    /// </summary>
    int pageIndex;
    public GameObject nextBtn,preBtn;
    /// <summary>
    /// Sets timeScale to 0, asks the Android activity to run ShowPause, then shows the pause panel.
    /// Resume, Restart and Menu set the scale back to 1.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0;
        // The using blocks dispose the Java class and activity references once the call returns.
        using (AndroidJavaClass actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject actObj = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                actObj.Call("ShowPause");
            }

        }

        pausePanel.SetActive(true);
    }
    public void Resume()
    {
        Time.timeScale = 1;
        pausePanel.SetActive(false);

    }
    /// <summary>
    /// Starts two reminder coroutines, hides the map, fades in with the place name, moves the
    /// player to parkPos, wakes the park enemy and plays the park clip. It also swaps parkButton
    /// for coffeeButton, so the coffee shop becomes the next choice on the map.
    /// </summary>
    public void GoPark()
    {
        // Both coroutines start in the same frame; how the two messages overlap depends on
        // ShowRemindText.
        StartCoroutine(GameObject.Find("FPSController").GetComponent<PlayerController>().ShowRemindText("车油箱空了，无法驾驶前往下一个地点"));
        StartCoroutine(GameObject.Find("FPSController").GetComponent<PlayerController>().ShowRemindText("我们下车寻找油箱吧"));
        light.SetActive(false);
        parkButton.SetActive(false);
        coffeeButton.SetActive(true);
        MapUI.SetActive(false);
        fadeUI.SetActive(true);
        fadeUI.transform.GetChild(0).GetComponent<Text>().text = "操场";
        fadeUI.GetComponent<Animator>().Play("UIFade");
        // The controller is off while position is assigned directly and is switched on again on
        // the next line.
        GameObject.Find("FPSController").GetComponent<CharacterController>().enabled = false;
        GameObject.Find("FPSController").transform.position = parkPos.position;
        GameObject.Find("FPSController").GetComponent<CharacterController>().enabled = true;
        // Enabling the agent and EnemySight starts that enemy's patrol and sight checks.
        parkRod.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
        parkRod.GetComponent<EnemySight>().enabled = true;
        GameObject.Find("AudioManager").GetComponent<AudioSource>().clip = GameObject.Find("AudioManager").GetComponent<AudioManager>().parkClip;
        GameObject.Find("AudioManager").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Same travel steps as GoPark, for coffeePos and coffeeRod, without the light and button
    /// changes.
    /// </summary>
    public void GoCoffee()
    {
        StartCoroutine(GameObject.Find("FPSController").GetComponent<PlayerController>().ShowRemindText("请在咖啡馆找到冰淇淋怪人的藏钥匙的宝箱，获取钥匙打开笼子拯救你的邻居"));
        MapUI.SetActive(false);
        fadeUI.SetActive(true);
        fadeUI.transform.GetChild(0).GetComponent<Text>().text = "咖啡馆";
        fadeUI.GetComponent<Animator>().Play("UIFade");
        GameObject.Find("FPSController").GetComponent<CharacterController>().enabled = false;
        GameObject.Find("FPSController").transform.position = coffeePos.position;
        GameObject.Find("FPSController").GetComponent<CharacterController>().enabled = true;
        coffeeRod.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
        coffeeRod.GetComponent<EnemySight>().enabled = true;
        GameObject.Find("AudioManager").GetComponent<AudioSource>().clip = GameObject.Find("AudioManager").GetComponent<AudioManager>().coffeeClip;
        GameObject.Find("AudioManager").GetComponent<AudioSource>().Play();

    }

    public void CloseMap()
    {
        MapUI.SetActive(false);
    }

    public void ClosePaper()
    {
        PaperUI.SetActive(false);
    }

    public void CloseSelectIDUI()
    {
        SelectIDUI.SetActive(false);
    }

    /// <summary>
    /// Marks the player as holding an ID, flags it as correct only for num 3, and spawns
    /// idPrefab[num] under the object named itempos.
    /// </summary>
    public void SelectIDCard(int num)
    {
        SelectIDUI.SetActive(false);
        GameObject.Find("FPSController").GetComponent<PlayerController>().isHaveID = true;
        if (num == 3)
        {
            GameObject.Find("FPSController").GetComponent<PlayerController>().isHaveRightID = true;
        }
      Instantiate(idPrefab[num],GameObject.Find("itempos").transform);
        
    }

    /// <summary>
    /// Succeeds only for the dials 0, 8, 1, 6: it hides the dial UI and plays the Animation on the
    /// object named Chest; otherwise it shows remindText and plays its up state.
    /// </summary>
    public void OKClick()
    {
        if (mimanum1 == 0 && mimanum2 == 8 && mimanum3 == 1 && mimanum4 == 6)
        {
            print("ok");
            MiMaUI.SetActive(false);
            GameObject.Find("Chest").GetComponent<Animation>().Play();
        }
        else
        {
            print("no");
            remindText.SetActive(true);
            remindText.GetComponent<Animator>().Play("up");
        }
    }


    /// <summary>
    /// Starts the home music, hides coffeeButton until GoPark shows it, and hides each lock whose
    /// video is stored as unlocked.
    /// </summary>
    private void Start()
    {
        GameObject.Find("AudioManager").GetComponent<AudioSource>().clip = GameObject.Find("AudioManager").GetComponent<AudioManager>().homeClip;
        GameObject.Find("AudioManager").GetComponent<AudioSource>().Play();
        coffeeButton.SetActive(false);
        for (int i = 0; i < locks.Length; i++)
        {
            // GetInt gives 0 for a missing key, so a lock stays visible until Video_CallBack
            // stores 1.
            if (PlayerPrefs.GetInt("video" + i) == 1)
            {
                locks[i].SetActive(false);
            }
        }
    }
    public void CloseMiMaUI()
    {
        MiMaUI.SetActive(false);
    }

    /// <summary>
    /// Decrements the dial chosen by num (0 to 3) with wrap-around, e.g. 0 goes to -1 and is reset
    /// to 9; other num values change nothing.
    /// </summary>
    public void Up(int num)
    {
        switch (num)
        {
            case 0:
                mimanum1--;

                if (mimanum1 == -1)
                {
                    mimanum1 = 9;
                }
                mima1.text = mimanum1.ToString();

                break;
            case 1:
                mimanum2--;

                if (mimanum2 == -1)
                {
                    mimanum2 = 9;
                }
                mima2.text = mimanum2.ToString();

                break;
            case 2:
                mimanum3--;

                if (mimanum3 == -1)
                {
                    mimanum3 = 9;
                }
                mima3.text = mimanum3.ToString();

                break;
            case 3:
                mimanum4--;

                if (mimanum4 == -1)
                {
                    mimanum4 = 9;
                }
                mima4.text = mimanum4.ToString();

                break;
        }
    }

    /// <summary>
    /// Increments the chosen dial; 9 goes to 10 and is reset to 0.
    /// </summary>
    public void Down(int num)
    {
        switch (num)
        {
            case 0:
                mimanum1++;

                if (mimanum1 == 10)
                {
                    mimanum1 = 0;
                }
                mima1.text = mimanum1.ToString();

                break;
            case 1:
                mimanum2++;

                if (mimanum2 == 10)
                {
                    mimanum2 = 0;
                }
                mima2.text = mimanum2.ToString();

                break;
            case 2:
                mimanum3++;

                if (mimanum3 == 10)
                {
                    mimanum3 = 0;
                }
                mima3.text = mimanum3.ToString();

                break;
            case 3:
                mimanum4++;

                if (mimanum4 == 10)
                {
                    mimanum4 = 0;
                }
                mima4.text = mimanum4.ToString();

                break;
        }
    }

    /// <summary>
    /// timeScale is reset first because a pause leaves it at 0 and the value carries over into the
    /// loaded scene.
    /// </summary>
    public void Restart()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("SceneHome");

    }

    /// <summary>
    /// Restores normal time before loading the Menu scene, as Restart does.
    /// </summary>
    public void Menu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// Pages change only when pageIndex reaches 1 or 2. nextBtn hides at 2, so the buttons cannot
    /// push pageIndex past 2.
    /// </summary>
    public void Next()
    {
        // From 0 this shows page2, from 1 it shows page3.
        pageIndex++;
        if (pageIndex == 1)
        {
            preBtn.SetActive(true);
            nextBtn.SetActive(true);
            page3.SetActive(false);
            page2.SetActive(true);
            page1.SetActive(false);
        }
        if (pageIndex == 2)
        {
            preBtn.SetActive(true);
            nextBtn.SetActive(false);
            page3.SetActive(true);
            page2.SetActive(false);
            page1.SetActive(false);
        }
    }
    /// <summary>
    /// Mirror of Next. preBtn hides at 0, so the buttons keep pageIndex at 0 or above.
    /// </summary>
    public void Pre()
    {
        pageIndex--;
        if (pageIndex == 1)
        {
            preBtn.SetActive(true);
            nextBtn.SetActive(true);
            page3.SetActive(false);
            page2.SetActive(true);
            page1.SetActive(false);
        }
        if (pageIndex == 0)
        {
            preBtn.SetActive(false);
            nextBtn.SetActive(true);
            page3.SetActive(false);
            page2.SetActive(false);
            page1.SetActive(true);
        }
    }

    /// <summary>
    /// Sends num as a string to the activity's Video method; Video_CallBack parses that string form
    /// back.
    /// </summary>
    public void VideoClick(int num)
    {
        using (AndroidJavaClass actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject actObj = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                actObj.Call("Video", num+"");
            }

        }
    }

    /// <summary>
    /// Hides locks[num] and stores 1 under "video" plus num so Start hides it on later loads. A
    /// non-numeric string makes int.Parse throw, and an index outside locks throws as well.
    /// </summary>
    public void Video_CallBack(string str)
    {
        int num = int.Parse(str);
        locks[num].SetActive(false);
        PlayerPrefs.SetInt("video" + num, 1);

    }
    /// <summary>
    /// Calls the activity's ShowTips, then opens TipsUI until CloseTips hides it.
    /// </summary>
    public void ShowTips()
    {
        using (AndroidJavaClass actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject actObj = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                actObj.Call("ShowTips");
            }

        }
        TipsUI.SetActive(true);
    }

    public void CloseTips()
    {
        TipsUI.SetActive(false);
    }
}
