// Stand-in for NGUI's widgets: a small replacement written from the game's calls, with only the
// members it uses. Nothing is drawn; the widgets keep what they would show.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
}

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
}

public class UICamera : MonoBehaviour
{
    public static GameObject hoveredObject;
}

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback _callback;

    public EventDelegate(Callback call) { _callback = call; }

    public void Execute() { _callback(); }
}

public class UISlider : MonoBehaviour
{
    float _value = 1f;
    public int numberOfSteps;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    // A new value runs the onChange delegates.
    public float value
    {
        get { return _value; }
        set
        {
            if (_value == value) return;
            _value = value;
            foreach (var d in onChange.ToArray()) d.Execute();
        }
    }
}
