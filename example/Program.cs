// The start: plays Unity's part for the real AdsManager (the scene, the Inspector, the player loop,
// the buttons). Leading arguments that name a public bool field of AdsManager set it, then Start runs;
// then a number plays that many seconds of frames and any other argument is sent as a message.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        AdsManager manager = Scene();
        int i = 0;
        while (i < args.Length && typeof(AdsManager).GetField(args[i])?.FieldType == typeof(bool))
        {
            typeof(AdsManager).GetField(args[i]).SetValue(manager, true);
            i++;
        }
        manager.gameObject.SendMessage("Start");
        for (; i < args.Length; i++)
        {
            if (float.TryParse(args[i], out float seconds))
                Play(manager.gameObject, seconds);
            else
                manager.gameObject.SendMessage(args[i]);
        }

        Console.WriteLine("Cash: " + PlayerPrefs.GetInt("Cash", 0));
        foreach (GameObject shown in new GameObject[] { manager.Continue1, manager.CustomResme1, manager.Continue2, manager.CustomResme2 })
        {
            Console.WriteLine(shown.name + (shown.activeSelf ? " active" : " inactive"));
        }
    }

    // A GameObject holding AdsManager, with its four objects set as the Inspector would.
    public static AdsManager Scene()
    {
        AdsManager manager = new GameObject("AdsManager").AddComponent<AdsManager>();
        manager.Continue1 = new GameObject("Continue1");
        manager.CustomResme1 = new GameObject("CustomResme1");
        manager.Continue2 = new GameObject("Continue2");
        manager.CustomResme2 = new GameObject("CustomResme2");
        manager.CustomResme1.SetActive(false);
        manager.CustomResme2.SetActive(false);
        return manager;
    }

    // Plays that many seconds of frames, four frames a second.
    public static void Play(GameObject gameObject, float seconds)
    {
        for (float played = 0; played < seconds; played = played + 0.25f)
        {
            Time.PlayFrame(gameObject, 0.25f);
        }
    }
}
