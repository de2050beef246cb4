/*
 * A tab bar. Each button selects its index; the selected button turns opaque white while the
 * others go fully transparent. Only the panel with the same index is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tab : BaseController
{
    public Button[] Buttons;
    public GameObject[] GameObjects;

    public int Value;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            // Copying the loop variable gives each listener its own index. Capturing i itself
            // would share one variable across all the listeners.
            int index = i;
            Buttons[i].onClick.AddListener(() =>
            {
                SetFocus(index);
                MainController.AudioController.PlayOneShot("Audio/Click", 1);
            });
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetFocus(int value)
    {
        Value = value;
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }
        // value must be a valid index into Buttons.
        Buttons[value].GetComponent<Image>().color = Color.white;

        // Active GameObjects
        for (int i = 0; i < GameObjects.Length; i++)
        {
            // Empty slots in the array are skipped.
            if (GameObjects[i])
            {
                GameObjects[i].SetActive(false);
            }
        }
        // The panel array may be shorter than the button array. A tab with no panel simply leaves
        // every panel hidden.
        if (GameObjects.Length > value && GameObjects[value])
        {
            GameObjects[value].SetActive(true);
        }
    }
}
