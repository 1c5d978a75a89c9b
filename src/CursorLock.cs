/*
 * Hides the cursor and locks it to the window once, when this component starts.
 */
using UnityEngine;


public class CursorLock : MonoBehaviour
{
    void Start()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

}
