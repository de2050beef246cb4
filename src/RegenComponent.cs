/*
 * Calls the hole manager's Regenerate once every TimeRegen seconds; the frame that reaches the
 * threshold regenerates and resets the count instead of adding time.
 */
using UnityEngine;

public class RegenComponent : BaseController
{
    public float TimeRegen = 1f;

    private float CountTime;

    void Start()
    {
        CountTime = 0;
    }

    void Update()
    {
        if (CountTime < TimeRegen)
        {
            CountTime += Time.deltaTime;
        }
        else
        {
            MainController.HoleManager.Regenerate();
            CountTime = 0;            
        }
    }
}
