using UnityEngine;

public class FPSManager : MonoBehaviour
{
    /// <summary>
    /// Caps the whole app at 60 fps; Unity ignores this value while vSync is enabled.
    /// </summary>
    void Awake()
    {
        //Set the Frame Rate
        Application.targetFrameRate = 60;
    }
}
