// Stand-in for the iTween asset: MoveTo and MoveFrom on "x" and "y" over "time" seconds of scaled
// time, frame by frame and without easing, then SendMessage("oncomplete") to the moved object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float duration, elapsed;
    string oncomplete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, false);
    }

    /// <summary>
    /// Puts the object at the given value and moves it back to where it was.
    /// </summary>
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Launch(target, args, true);
    }

    static void Launch(GameObject target, Hashtable args, bool isFrom)
    {
        for (iTween running = target.GetComponent<iTween>(); running != null; running = target.GetComponent<iTween>())
        {
            Destroy(running);
        }
        Vector3 current = target.transform.position, given = current;
        if (args.Contains("x"))
        {
            given.x = Convert.ToSingle(args["x"]);
        }
        if (args.Contains("y"))
        {
            given.y = Convert.ToSingle(args["y"]);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.from = isFrom ? given : current;
        tween.to = isFrom ? current : given;
        tween.duration = Convert.ToSingle(args["time"] ?? 1f);
        tween.oncomplete = args["oncomplete"] as string;
        target.transform.position = tween.from;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float done = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
        transform.position = from + (to - from) * done;
        if (done >= 1)
        {
            Destroy(this);
            if (oncomplete != null)
            {
                gameObject.SendMessage(oncomplete);
            }
        }
    }
}
