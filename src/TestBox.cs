/*
 * A test panel: the first button calls the booster manager's UFOSpeed with 2 and 1, and changes to
 * the first input field are routed to ValueChangeCheck.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TestBox : BaseController
{
    public Button btn1;
    public Button btn2;
    public Button btn3;
    public Button btn4;
    public Button btn5;
    public Button btn6;
    public Button btn7;
    public Button btn8;
    public Button btn9;
    public InputField input1;
    public InputField input2;

    // Start is called before the first frame update
    void Start()
    {
        btn1.onClick.AddListener(() => { MainController.BoosterManager.UFOSpeed(2, 1); });
        btn2.onClick.AddListener(() => {  });

        input1.onValueChanged.AddListener((string a) => { ValueChangeCheck(); });
    }
    void ValueChangeCheck() {
    
    
    }
    // Update is called once per frame
    void Update()
    {

    }
}
