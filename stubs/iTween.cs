// Working replacement of the iTween tweening asset: MoveTo, RotateBy and ValueTo, each a component on
// the tweened object, driven by game time or, with "ignoretimescale", real time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInQuint }

    Hashtable args;
    string kind;
    float elapsed, duration;
    Vector3 from, to;
    Quaternion startRotation;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) =>
        Launch(target, "move", args, target.transform.position, (Vector3)args["position"]);

    /// <summary>"x", "y" and "z" are whole turns.</summary>
    public static void RotateBy(GameObject target, Hashtable args) =>
        Launch(target, "rotate", args, Vector3.zero, new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z")) * 360);

    /// <summary>Sends "onupdate" with the value, from "from" to "to", to the tweened object each frame.</summary>
    public static void ValueTo(GameObject target, Hashtable args) =>
        Launch(target, "value", args, new Vector3(Number(args, "from"), 0, 0), new Vector3(Number(args, "to"), 0, 0));

    static float Number(Hashtable args, string key) => args[key] == null ? 0 : Convert.ToSingle(args[key]);

    static void Launch(GameObject target, string kind, Hashtable args, Vector3 from, Vector3 to)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.from = from;
        tween.to = to;
        tween.duration = args["time"] == null ? 1 : Number(args, "time");
        tween.startRotation = target.transform.localRotation;
    }

    void Update()
    {
        elapsed += true.Equals(args["ignoretimescale"]) ? Time.unscaledDeltaTime : Time.deltaTime;
        float t = Math.Min(elapsed / duration, 1);
        float eased = EaseType.easeInQuint.Equals(args["easetype"]) ? t * t * t * t * t : t;
        Vector3 value = from + (to - from) * eased;
        if (kind == "move") transform.position = value;
        else if (kind == "rotate") transform.localRotation = startRotation * Quaternion.Euler(value.x, value.y, value.z);
        else if (args["onupdate"] is string onUpdate) gameObject.SendMessage(onUpdate, value.x);
        if (t < 1) return;
        Destroy(this);
        if (args["oncomplete"] is string onComplete)
            ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(onComplete);
    }
}
