// Starts the game on the engine stand-in as the phone would: loads Menu, taps Play, and plays the
// first steps of SceneHome, printing the reminders and the stand-in's log as it goes.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static int printed;

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        Host.Frame();
        Show("Menu: tap Play");
        GameObject.Find("PlayButton").GetComponent<Button>().onClick.Invoke();
        Host.Frame();
        PlayerController player = GameObject.Find("FPSController").GetComponent<PlayerController>();
        Show("SceneHome");

        // A drag of 180 pixels across the screen turns the player a quarter right, to the window.
        FixedTouchField touch = GameObject.Find("TouchField").GetComponent<FixedTouchField>();
        touch.OnPointerDown(new PointerEventData { position = new Vector2(500, 500) });
        Host.Frame();
        touch.OnDrag(new PointerEventData { position = new Vector2(680, 500) });
        Host.Frame();
        touch.OnPointerUp(new PointerEventData());
        Host.Frame();
        Show("turned to the window: tap " + player.interactableTxt.text);
        player.interactableImage.GetComponent<Button>().onClick.Invoke();
        Host.Frame();
        Show("window tapped");
    }

    static void Show(string step)
    {
        Console.WriteLine("== " + step);
        for (; printed < Host.Log.Count; printed++)
        {
            Console.WriteLine("   log: " + Host.Log[printed]);
        }
        PlayerController player = GameObject.Find("FPSController")?.GetComponent<PlayerController>();
        if (player != null && player.remindTxtObject.activeSelf)
        {
            Console.WriteLine("   reminder: " + player.remindTxtObject.transform.GetChild(0).GetComponent<Text>().text);
        }
    }
}
