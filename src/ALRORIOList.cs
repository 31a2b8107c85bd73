using System.Collections.Generic;

/// <summary>
/// An ALRORIO that keeps every live (enabled) instance of T in List.
/// </summary>
public class ALRORIOList<T> : ALRORIO where T : ALRORIOList<T>
{
    public static readonly List<T> List = new List<T>();

    private void OnEnable()
    {
        List.Add((T)this);
    }

    private void OnDisable()
    {
        List.Remove((T)this);
    }
}
