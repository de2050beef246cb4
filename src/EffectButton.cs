/*
 * Plays a one-shot highlight that grows out from a parent image while flashing in and out, then
 * destroys its own GameObject.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class EffectButton : MonoBehaviour
{
    private Image Image;

    private void Awake()
    {
        Image = GetComponent<Image>();
    }

    public void StartEff(Image parent)
    {
        Image.color = new Color(1f, 1f, 1f, 0f);

        // Starts 10 units larger than the parent on each axis and grows 40 more over 0.5s. The
        // 0.1s fade-in plus 0.4s fade-out also lasts 0.5s, so the object is destroyed just as it
        // goes invisible.
        Image.rectTransform.sizeDelta = parent.rectTransform.sizeDelta + Vector2.one * 10f;
        Image.rectTransform.DOSizeDelta(Image.rectTransform.sizeDelta + Vector2.one * 40f, 0.5f).OnComplete(() => { Destroy(this.gameObject); });

        Sequence SeqFade = DOTween.Sequence();
        SeqFade.Append(Image.DOFade(1f, 0.1f)).Append(Image.DOFade(0f, 0.4f));

    }

}
