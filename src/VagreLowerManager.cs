using UnityEngine;
using TMPro;

/// <summary>
/// Hides TheWUP1 on load once WUP1 is 1, so it stays gone after being taken.
/// </summary>
public class VagreLowerManager : MonoBehaviour
{
    public static int WUP1;

    public GameObject TheWUP1;

    // Start is called before the first frame update
    void Start()
    {
        if (WUP1 == 1)
        {
            TheWUP1.SetActive(false);
        }
    }


}
