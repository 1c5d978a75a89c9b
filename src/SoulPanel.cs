using UnityEngine;

/// <summary>
/// The interface panel that shows a soul being collected. Collected is set by the scripts that
/// collect one.
/// </summary>
public class SoulPanel : MonoBehaviour
{
    public static bool Collected;
}
