/*
 * On a planet hit the rocket stops, is parented to the planet and shows random numbers from 1 to 9
 * for about two seconds. The last number shown multiplies its blast radius, and it explodes one
 * second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
public class CasinoBomb : Rocket
{
    public TMP_Text TextNum;   
    public Color StartColor;
    public Color EndColor;    
    int CurrentCount;
    float DelayTimeExplode = 3f;

    int MaxNumExplode = 10;
    int NumberCount = 20;

    int CurrentExplodeNum = 1;
    protected override void OnHitPlanet(Vector3 _Position)
    {
        m_CheckCollisions = false;
        m_CanMove = false;
        transform.SetParent(BaseController.MainController.GameController.PlanetParentObject.transform);
        RemoveTrail();
        
        StartCoroutine(ExplodeCoroutine());
    }

    IEnumerator ExplodeCoroutine()
    {
        // (3 - 1) / 20 gives 0.1 s per number, so the 20 changes take about 2 s and the final 1 s
        // wait brings the total to DelayTimeExplode.
        float unitTime = (DelayTimeExplode - 1 )/ NumberCount;

        while( CurrentCount < NumberCount )
        {
            yield return new WaitForSeconds(unitTime);
            SetNumber(UnityEngine.Random.RandomRange(1, MaxNumExplode));
            CurrentCount++;
        }
        m_RadiusExplosion *= CurrentExplodeNum;
        yield return new WaitForSeconds(1f);
        Explode(this.transform.position, true);
    }
    void SetNumber(int Number)
    {
        // Colour weight divides by the highest number shown, MaxNumExplode - 1, so 9 gives 1.
        float weight = (float)Number / (float)(MaxNumExplode - 1);

        TextNum.text = Number.ToString();
        Color numText = Color.Lerp(StartColor, EndColor, weight);
        // Alpha is forced to 1 so the number stays opaque whatever alpha the two colours carry.
        numText.a = 1;
        TextNum.color = (numText);
        CurrentExplodeNum = Number;
    }
}
