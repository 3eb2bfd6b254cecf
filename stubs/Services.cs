// Stand-ins for the ad service (GBNHZshow) and the analytics service (LANRIDORFlurry): nothing is
// shown or sent; each request is printed and kept.
using System.Collections.Generic;
using UnityEngine;

public class GBNHZshow : MonoBehaviour
{
    public int shown;

    public void ShowNow()
    {
        shown++;
        Debug.Log("ad requested");
    }
}

// The host keeps one across level loads, as DontDestroyOnLoad would.
public class LANRIDORFlurry : MonoBehaviour
{
    public List<string> events = new List<string>();

    public void pSetEventStr(string name)
    {
        events.Add(name);
        Debug.Log("event " + name);
    }
}
