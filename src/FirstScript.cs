/*
 * Start looks up a GameManager_Christmas component and discards it; the three public methods each
 * print a fixed log line.
 */
using UnityEngine;

public class FirstScript : MonoBehaviour
{
   
    void Start()
    {
        GetComponent<ChristmasLogvillage.GameManager_Christmas>();
           
    }

    void Update()
    {
     
    }

    public void FirstLoad()
    {
        print("asss");
    }
    public void Secload()
    {
        print("asss");
    }
    public void GetPlayerprefres()
    {
        print("asss");
    }
}
