/*
 * An enemy patrols waypoints until the target enters a cone set by viewDistance and viewAngle,
 * then chases it with a NavMeshAgent. Within 1.5 units it shows catchCam, stops, attacks and
 * starts GameOver once. When the target leaves the cone by distance or angle, FindLost clears the
 * chase after 2 seconds and stops the alarm audio. GameOver reports the loss to the Android
 * activity once and shows CanvasManager's game over panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemySight : MonoBehaviour
{
    public float viewDistance = 12f;
    /// <summary>
    /// Full cone width in degrees; the test compares against half, 60 degrees either side by
    /// default.
    /// </summary>
    public float viewAngle = 120f;
    public GameObject target;
    public bool isplayerInSight;
    public UnityEngine.AI.NavMeshAgent navAgent;
    public Animator ani;
    public Transform[] wayPos;
    public GameObject catchCam;
    int wayIndex;
    /// <summary>
    /// isPlayAudio stops the alarm restarting each frame; isGameOver lets GameOver start only once.
    /// </summary>
    bool isPlayAudio,isGameOver;
    /// <summary>
    /// isLost marks a pending FindLost; isLose guards the ShowLose call.
    /// </summary>
    bool isLost,isLose;
   

    // Start is called before the first frame update
    void Start()
    {
        ani.SetBool("Walk", true);
    }

    // Update is called once per frame
    void Update()
    {
       
       
        // The flag here was set by the sight test below on an earlier frame, as that test runs
        // after this branch.
        if (isplayerInSight == true)
        {
            print("-------------music-----------");
            if (!isPlayAudio)
            {
                GetComponent<AudioSource>().Play();
                isPlayAudio = true;
            }
            navAgent.SetDestination(target.transform.position);
            // The catch distance is fixed at 1.5 units, separate from viewDistance.
            if (Vector3.Distance(target.transform.position, transform.position) <= 1.5)
            {
                catchCam.SetActive(true);
                print("抓住了");
                navAgent.isStopped = true;
                ani.Play("attack");
                if (!isGameOver)
                {
                    StartCoroutine(GameOver());
                    isGameOver = true;
                }
             
            }
        }
        else
        {
            // Within 1 unit of the current waypoint the index advances. After the last index it
            // returns to 0.
            navAgent.SetDestination(wayPos[wayIndex].position);
            if (Vector3.Distance(wayPos[wayIndex].position, transform.position) <= 1f)
            {
                ani.SetBool("Walk", true);
                wayIndex++;
                if (wayIndex == wayPos.Length)
                {
                    wayIndex = 0;
                   
                }
                navAgent.SetDestination(wayPos[wayIndex].position);
                print("下一个目标");

            }
        }
        // With the defaults, a target 10 units away and 50 degrees off forward is seen; at 70
        // degrees or 13 units it is not.
        if (Vector3.Distance(target.transform.position, transform.position) <= viewDistance)
        {
            if (Vector3.Angle(target.transform.position - transform.position, transform.forward) <= viewAngle / 2)
            {
                navAgent.SetDestination(target.transform.position);
                ani.SetBool("IsFind", true);
                isplayerInSight = true;
                isLost = false;
                
                
                
            }
            else
            {
                // One FindLost at a time clears the sighting 2 seconds after the player left it.
                // Being seen again within that window does not cancel it.
                if (!isLost) 
                {
                    StartCoroutine(FindLost());
                }
             
                
            }
          
        }
        else
        {

            // Going out of range takes the same delayed path as leaving the cone's angle.
            if (!isLost)
            {
                StartCoroutine(FindLost());
            }
            


        }
       
    }

    /// <summary>
    /// isLost is set before the wait so Update starts no second FindLost; after 2 seconds the
    /// chase, audio and find animation are reset, and isLost stays true until a new sighting clears
    /// it.
    /// </summary>
    IEnumerator FindLost()
    {
        isLost = true;
        yield return new WaitForSeconds(2);
        ani.SetBool("IsFind", false);
        print("丢失");
        GetComponent<AudioSource>().Stop();
        isplayerInSight = false;
        isPlayAudio = false;
    }

    /// <summary>
    /// Two seconds after the catch, calls ShowLose once, shows GameOverUI from the Canvas object's
    /// CanvasManager and hides catchCam.
    /// </summary>
    IEnumerator GameOver()
    {
        yield return new WaitForSeconds(2);

        if (!isLose)
        {
            using (AndroidJavaClass actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject actObj = actClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    actObj.Call("ShowLose");
                }

            }
            isLose = true;
        }
      
        GameObject.Find("Canvas").GetComponent<CanvasManager>().GameOverUI.SetActive(true);
        catchCam.SetActive(false);
    }

}
