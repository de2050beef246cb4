/*
 * A one-message popup: Show sets the text and opens the panel, and the close button hides it.
 */
using UnityEngine.UI;

public class PopupAlert : BaseController
{
    public Text ContentText;
    public Button CloseButton;

    public override void Start()
    {
        CloseButton.onClick.AddListener(() => gameObject.SetActive(false));
    }

    public void Show(string content)
    {
        ContentText.text = content;
        gameObject.SetActive(true);
    }
}
