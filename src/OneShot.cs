/*
 * Flies in to distance 4 from the origin over two seconds, attaches to the planet and shows its
 * laser. 3.8 s after Start it calls HoleManager.PlanetDestroy and removes itself half a second
 * later.
 */
using UnityEngine;

public class OneShot : BaseController
{
    bool Alive = true;
    public Animator LaserEff;
    private System.DateTime StartTime;
    private float DisToPlanet = 4f;
    private float TimeAlive = 3.8f;
    Vector3 BasePosition;
    Vector3 DesPosition;
    bool IsSetPlanetParent;
    float lerpValue = 0f;
    float CountTime;
    void Start()
    {
        BasePosition = transform.position;
        DesPosition = BasePosition.normalized * DisToPlanet;
        StartTime = System.DateTime.Now;
    }

    // Update is called once per frame
    void Update()
    {
        if (!Alive)
            return;
       
        if ( lerpValue > 1)
        {
            if(!IsSetPlanetParent)
            {
                transform.SetParent(BaseController.MainController.GameController.PlanetParentObject.transform);
                IsSetPlanetParent = true;
            }
            // CountTime includes the approach, so the laser switches on about two seconds in and
            // the lifetime check starts near three.
            if (CountTime < 3)
            {
                LaserEff.gameObject.SetActive(true);
            }
            else if ( (( System.DateTime.Now - StartTime).TotalSeconds >= TimeAlive))
            {
                // The 3.8 s is measured on the system clock, so unlike the approach and CountTime
                // it ignores Time.timeScale.
                Alive = false;
                BaseController.MainController.HoleManager.PlanetDestroy();
                Destroy(this.gameObject, 0.5f);
            }
           
            
        }
        else
        {
            lerpValue += Time.deltaTime / 2f;
            transform.position = Vector3.Lerp(BasePosition, DesPosition, lerpValue);
        }
        CountTime += Time.deltaTime;
    }
}
