using UnityEngine;

public class LookAtScript : MonoBehaviour
{

    public GameObject TheDest;

    // Update is called once per frame
    void Update()
    {
        // Turns to face the target every frame; TheDest must be assigned in the inspector.
        transform.LookAt(TheDest.transform);
    }
}
