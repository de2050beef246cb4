/// <summary>
/// The popups of the screen, each a panel of the Canvas.
/// </summary>
public class PopupController : BaseController
{
    public PopupWhite PopupWhite;
    public PopupAlert PopupAlert;
    public PopupMembership PopupMembership;
    public PopupUFOTypeBuy PopupUFOTypeBuy;
    public PopupUFOTypeCollect PopupUFOTypeCollect;
}
