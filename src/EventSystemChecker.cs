using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Manages the whereabouts of an EventSytem.
/// </summary>
/// <remarks>
/// Checks to see if an EventSystem has been initialised.
/// </remarks>
public class EventSystemChecker : MonoBehaviour
{
    void Awake()
    {
        // Adds an EventSystem with a standalone input module only when the scene has none. An
        // existing one is left alone.
        if (!FindObjectOfType<EventSystem>())
        {
            var es = new GameObject("EventSystem");
            es.AddComponent<EventSystem>();
            var standaloneInputModule = es.AddComponent<StandaloneInputModule>();
            standaloneInputModule.forceModuleActive = true;
        }
    }
}
