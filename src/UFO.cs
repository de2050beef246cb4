/*
 * A UFO that waits parked off-screen. Once 150 seconds of frame time have built up, it flies a
 * randomised jumping path across the upper half of the screen and leaves. Tapping it opens a gift
 * popup chosen by a random booster type and sends it away. IsActive separates the hidden phase,
 * when Update counts time, from the flying phase, when it does not.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UFO : BaseController
{
    public Button UfoButton;
    public SkeletonGraphic UFOTrail;

    bool DirectionLeft = true;
    Sequence SeqMove;

    bool IsActive = false;
    float CurrentCooldown = 0;
    /// <summary>
    /// In seconds, compared against the summed Time.deltaTime.
    /// </summary>
    int TimeDelayAppear = 150;

    void Start()
    {
        CurrentCooldown = 0;
        Disappear();
        UfoButton.onClick.AddListener(() => { OpenBox(); });

        // The trail's alpha pulses between its start value and 0.5 forever.
        UFOTrail.DOColor(new Color(1, 1, 1, 0.5f), 0.6f).SetLoops(-1, LoopType.Yoyo);
    }

    // Update is called once per frame
    void Update()
    {
        if (!IsActive)
        {
            // The check runs before the add, so the UFO appears on the frame after the total first
            // reaches 150.
            if (CurrentCooldown >= TimeDelayAppear)
            {
                Appear();
                CurrentCooldown = 0;
            }
            CurrentCooldown += Time.deltaTime;
        }
    }

    void OpenBox() {
        // The integer Range excludes its maximum, so ID runs from 1 to Count. The dictionary is
        // expected to hold keys 1 through Count.
        int ID = UnityEngine.Random.Range(1, DataManager.Instance.UFOGiftDictionary.Count +1);

        // Speed and cooldown-reducer gifts open the buy popup; diamond and time-warp gifts open
        // the collect popup. Any other type opens nothing, but the UFO still leaves.
        EBoosterType boosterType = DataManager.Instance.UFOGiftDictionary[ID].Type;

        if (boosterType == EBoosterType.SPEED) {
            MainController.PopupController.PopupUFOTypeBuy.ShowGiftSpeed(ID);
        }

        if (boosterType == EBoosterType.COOLDOWNREDUCER)
        {
            MainController.PopupController.PopupUFOTypeBuy.ShowGiftCooldownReducer(ID);
        }

        if (boosterType == EBoosterType.DIAMOND)
        {
            MainController.PopupController.PopupUFOTypeCollect.ShowGiftDiamond(ID);
        }

        if (boosterType == EBoosterType.TIMEWARP)
        {
            MainController.PopupController.PopupUFOTypeCollect.ShowGiftMoney(ID);
        }


        // Ends the flight at once, so the countdown to the next appearance starts again.
        EndMove();
    }

    void Appear()
    {
        Move();
        IsActive = true;
    }
    void Disappear()
    {
        // Parks the UFO past the top-right corner so it is out of view until the next Move.
        this.transform.position = new Vector3(Screen.width + 500, Screen.height + 500, 1);
        this.transform.Rotate(0, 0, 0);
        IsActive = false;
    }

    void Move()
    {
        // The y ranges keep every stop in the upper half of the screen.
        Vector3 pos1 = new Vector3(Screen.width - 80, UnityEngine.Random.Range(Screen.height / 2, Screen.height - 50), 1);
        Vector3 pos2 = new Vector3(50, UnityEngine.Random.Range(Screen.height / 2, Screen.height - 100), 1);
        Vector3 pos3 = new Vector3(Screen.width - 50, UnityEngine.Random.Range(Screen.height / 2, Screen.height - 50), 1);

        // Starts just beyond the right edge at pos1's height.
        this.transform.position = new Vector3(Screen.width + 150, pos1.y, pos1.z);

        SeqMove = DOTween.Sequence();
        SeqMove.AppendInterval(1f);

        SeqMove.Append(transform.DORotate(new Vector3(0, 0, 0), 1f));
        SeqMove.Append(transform.DOJump(pos1, UnityEngine.Random.Range(50, 80), 6, 5f)).SetEase(Ease.Linear).AppendInterval(1f);

        SeqMove.Append(transform.DORotate(new Vector3(0, 0, 10), 1f));
        SeqMove.Append(transform.DOJump(pos2, UnityEngine.Random.Range(50, 80), 6, 5f)).SetEase(Ease.Linear).AppendInterval(1f);

        SeqMove.Append(transform.DORotate(new Vector3(0, 0, -10), 1f));
        SeqMove.Append(transform.DOJump(pos3, UnityEngine.Random.Range(50, 80), 6, 5f)).SetEase(Ease.Linear).AppendInterval(1f);

        SeqMove.Append(transform.DORotate(new Vector3(0, 0, 0), 1f));
        // A shorter, lower hop that lands back on pos3.
        SeqMove.Append(transform.DOJump(pos3, UnityEngine.Random.Range(20, 40), 4, 2f)).SetEase(Ease.Linear);

        SeqMove.Append(transform.DORotate(new Vector3(0, 0, 10), 1f));
        // Exits past the top-left corner.
        SeqMove.Append(transform.DOMove(new Vector3(-500, Screen.height + 500, 1), 3f).SetEase(Ease.OutCirc));


        // On a natural finish EndMove runs too, so both paths back to hiding go through the same
        // steps.
        SeqMove.OnComplete(EndMove);
    }

    void EndMove()
    {
        // Killing the sequence before parking matters: a sequence still running would keep moving
        // the UFO after Disappear, for example when it is tapped mid-flight.
        SeqMove.Kill();
        Disappear();
    }
}
