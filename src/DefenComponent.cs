/*
 * Acts as a breakable shield. Rocket calls FlashEff when it hits this object on the Undestructible
 * layer; each call flashes the sprite and, when a hit limit is set, shifts the colour toward
 * ColorEnd and destroys the object on the last allowed hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DefenComponent : BaseController
{
    public int DefenCountLimit;
    int DefenCount;
    public Color ColorStart = Color.white;
    public Color ColorEnd = Color.white;
    public override void Awake()
    {
        
    }

    public override void Start()
    {
        SpriteRenderer renderer = this.gameObject.GetComponent<SpriteRenderer>();
        renderer.material.SetColor("_Color", ColorStart);
    }

    public void FlashEff()
    {
        // A limit of 0 or below counts no hits, so the shield only flashes.
        if( DefenCountLimit > 0)
        {
            DefenCount++;
            SpriteRenderer renderer = this.gameObject.GetComponent<SpriteRenderer>();
            // A limit of 4 gives weights 0.25, 0.5, 0.75 and 1 across four hits.
            Color col = Color.Lerp(ColorStart, ColorEnd, (float)DefenCount/(float)DefenCountLimit);
            renderer.material.SetColor("_Color", col);


            if( DefenCount == DefenCountLimit)
            {
                Destroy(this.gameObject);
            }

        }
        StartCoroutine(FlashEffCoroutine());
    }

    IEnumerator FlashEffCoroutine()
    {
        SpriteRenderer rend = this.gameObject.GetComponent<SpriteRenderer>();
        rend.material.SetFloat("_FlashAmount", 0.2f);

        yield return new WaitForSeconds(0.2f);

        rend.material.SetFloat("_FlashAmount", 0);
    }

    void Update()
    {
        
    }
}
