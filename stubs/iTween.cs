// A small working replacement of the iTween tweening library, written from its callers: MoveTo moves
// the target to "position" over "time" with the "easetype" curve, then sends "oncomplete" to it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeOutQuint
    }

    Vector3 from, to;
    float time, elapsed;
    string oncomplete;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = (Vector3)args["position"];
        tween.time = (float)args["time"];
        tween.oncomplete = args["oncomplete"] as string;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Math.Min(1, elapsed / time);
        // easeOutQuint: fast at first, slowing to a stop.
        transform.position = from + (to - from) * (1 - (float)Math.Pow(1 - t, 5));
        if (t < 1)
            return;
        Destroy(this);
        if (oncomplete != null)
            gameObject.SendMessage(oncomplete);
    }
}
