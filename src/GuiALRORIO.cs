using UnityEngine;

/// <summary>
/// A GUI panel of which the scene holds one: I is the panel, PT the same panel as GuiManager fades it.
/// </summary>
public class GuiALRORIO<T> : GuiPanel where T : MonoBehaviour
{
    public static T I { get; private set; }
    public static GuiPanel PT { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        I = this as T;
        PT = this;
    }
}
