/*
 * Flies in from its spawn point to distance 4 from the world origin over two seconds, then circles
 * the origin. It circles slowly at first, then faster while dropping 30 RocketMini rockets at
 * least half a second apart, and removes itself after the last. The CountTime and TimeDrop timers
 * both run from the first frame.
 */
using UnityEngine;

public class ElGrattorino : BaseController
{
    bool Alive = true;
    public GameObject LaserContain;
    public Animator LaserEff;
    private System.DateTime StartTime;
    private float DisToPlanet = 4f;
    private float TimeAlive = 10f;
    Vector3 BasePosition;
    Vector3 DesPosition;
    float lerpValue = 0f;
    float CountTime;
    float TimeDrop;
    int NumBomb = 30;


    // ** PARAM **
    Vector2 m_HoleEntry;
    protected int m_HoleLayer;
    protected int m_HoleMask;
    protected int m_EarthLayer;
    protected int m_EarthAndHoleMask;
    protected int m_EarthAndUndestructibleMask;

    void Start()
    {
        BasePosition = transform.position;
        DesPosition = BasePosition.normalized * DisToPlanet;
        StartTime = System.DateTime.Now;
        m_HoleLayer = LayerMask.NameToLayer("Hole");
        m_HoleMask = LayerMask.GetMask("Hole");
        m_EarthLayer = LayerMask.NameToLayer("Planet");
        m_EarthAndUndestructibleMask = LayerMask.GetMask("Planet", "Undestructible");
        m_EarthAndHoleMask = LayerMask.GetMask("Planet", "Hole", "Undestructible");
        m_HoleEntry = Vector2.zero;

        Debug.Log(LaserEff.gameObject.transform.localScale);
    }

    // Update is called once per frame
    void Update()
    {
        if (!Alive)
            return;

        if (lerpValue > 1)
        {

            // CountTime includes the two-second approach, so this slow orbit lasts only about one
            // second.
            if (CountTime < 3)
            {
                transform.RotateAround(Vector3.zero, Vector3.back, 10 * Time.deltaTime);
            }
            else
            {
                transform.RotateAround(Vector3.zero, Vector3.back, 20 * Time.deltaTime);
                if (NumBomb > 0)
                {
                    StripBomb();
                }
                else
                {
                    Alive = false;
                    Destroy(this.gameObject, 0.2f);
                }
            }


        }
        else
        {
            // Adding deltaTime / 2 reaches 1 after two seconds, and the orbit starts on the frame
            // lerpValue passes 1.
            lerpValue += Time.deltaTime / 2f;
            transform.position = Vector3.Lerp(BasePosition, DesPosition, lerpValue);
        }
        CountTime += Time.deltaTime;
        TimeDrop += Time.deltaTime;
    }

    private void StripBomb()
    {
        // TimeDrop has been counting since Start, so the first bomb drops as soon as the fast
        // orbit begins; resetting it to 0 rather than subtracting keeps later gaps at 0.5 s or
        // more.
        if(TimeDrop >= 0.5f)
        {
            GameObject rocketGameObject = Instantiate(Resources.Load("Prefabs/Rocket/RocketMini") as GameObject, transform.position, transform.rotation);
            Rocket rock = rocketGameObject.GetComponent<Rocket>();
            rock.m_TrailParticles.gameObject.SetActive(false);
            // Spawned bombs are 0.8 times prefab size, and parenting them under RocketParentObject
            // puts them among the children LaserComponent scans.
            rocketGameObject.transform.localScale = rocketGameObject.transform.localScale / 1.25f;
            rocketGameObject.transform.SetParent(BaseController.MainController.GameController.RocketParentObject.transform);
            NumBomb--;
            TimeDrop = 0f;
        }
    }    
}
