/*
 * Star particle effects in three modes. A twinkle appears at a random point inside a rect. A burst
 * flies from the centre out to a point on a ring. A chip falls under gravity, stepped each frame
 * in Update. The tweened modes destroy the object when their sequence completes, and the chip mode
 * destroys it after three seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StarInWinEff : BaseController
{
    private Image Image;

    /// <summary>
    /// In anchored-position units per second squared; only the y part is non-zero, so chips are
    /// pulled straight down.
    /// </summary>
    private Vector2 gravity = new Vector2(0f, -1500f);
    private Vector2 velocity;
    private float lifeTime = 0f;
    private bool isDrop;
    private void Awake()
    {
        Image = GetComponent<Image>();
    }
    public void StartNormalEff(RectTransform rect)
    {
        // Picks a random point within the rect's size, centred on its anchor.
        Image.rectTransform.anchoredPosition = new Vector2(Random.Range(-rect.sizeDelta.x / 2, rect.sizeDelta.x / 2), Random.Range(-rect.sizeDelta.y / 2, rect.sizeDelta.y / 2));

        transform.localScale = Vector3.zero;
        Image.color = new Color(1f, 1f, 1f, 0f);

        // The timings add up so the fade ends with the rotation and scale. With time 1.7, the
        // fade-in lasts 0.9s, the hold 0.3s and the fade-out 0.5s, for 1.7s in total.
        float time = Random.Range(1.5f, 2f);
        Sequence SeqStarEff = DOTween.Sequence();
        SeqStarEff.AppendInterval(Random.Range(0.1f, 0.3f)).AppendCallback(() =>
        {
            Image.transform.DORotate(new Vector3(0f, 0f, Random.Range(0, 360)), time);
            Image.transform.DOScale(Vector3.one * 0.4f, time);
        }).Append(Image.DOFade(1f, time - 0.8f)).AppendInterval(0.3f).Append(Image.DOFade(0f, 0.5f)).OnComplete(() => { Destroy(gameObject); });
    }
    public void StartBustEff(RectTransform rect)
    {
        Image.rectTransform.anchoredPosition = Vector2.zero;
        transform.localScale = Vector3.zero;
        Image.color = new Color(1f, 1f, 1f, 1f);

        float time = Random.Range(0.5f, 0.8f);

        // r is the rect's width. x is drawn from [-r, r) and y = ±sqrt(r² - x²), which places the
        // target on a circle of radius r.
        float r = rect.sizeDelta.x;
        float x = Random.Range(-r, r);
        // The integer Range(-1, 1) returns -1 or 0, so y is positive or negative with equal
        // chance.
        float y = (float)System.Math.Sqrt(r * r - x * x) * (Random.Range(-1, 1) < 0 ? 1 : -1);

        Sequence SeqStarEff = DOTween.Sequence();
        SeqStarEff.AppendInterval(Random.Range(0f, 0.3f)).AppendCallback(() =>
        {

            Image.transform.DORotate(new Vector3(0f, 0f, Random.Range(0, 360)), time);
            Image.transform.DOScale(Vector3.one * 2f, time);
            Image.rectTransform.DOAnchorPos(new Vector2(x, y), time);

        }).Append(Image.DOFade(0f, time)).OnComplete(() => { Destroy(gameObject); });
    }
    public void StartChipEff(RectTransform rect)
    {
        Image.sprite = Resources.Load<Sprite>(string.Empty);

        transform.localScale = Vector3.one * Random.Range(0.4f, 1f);
        Image.rectTransform.anchoredPosition = Vector2.zero;
        Image.transform.DORotate(new Vector3(0f, 0f, Random.Range(0, 360)), 2f);
        Image.transform.DOScaleY(Random.Range(0f, 1f), 2f);
        // The launch speed is 400–1000 upward and up to 600 to either side, in whole numbers.
        velocity = new Vector2(Random.Range(-600, 600), Random.Range(400, 1000));
        isDrop = true;
    }
    void Update()
    {
        // Only StartChipEff sets isDrop, so the tweened modes never run this physics.
        if (isDrop && Image != null)
        {
            // Velocity is updated before position, so each step moves by the velocity that already
            // includes this frame's gravity.
            velocity.x += Time.deltaTime * gravity.x;
            velocity.y += Time.deltaTime * gravity.y;
            float x = Image.rectTransform.anchoredPosition.x + Time.deltaTime * velocity.x;
            float y = Image.rectTransform.anchoredPosition.y + Time.deltaTime * velocity.y;
            Image.rectTransform.anchoredPosition = new Vector2(x, y);

            lifeTime += Time.deltaTime;
            if (lifeTime > 3f)
            {
                lifeTime = 0;
                Destroy(gameObject);
            }
        }
    }
}
