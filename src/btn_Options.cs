using UnityEngine;

/// <summary>
/// Toggles the stored ControlsType between 1 (tilt, normalTexture) and 2 (touch,
/// lockNormalTexture), and shrinks the button while it is pressed.
/// </summary>
[System.Serializable]
public class btn_Options : MonoBehaviour
{
    public Texture2D normalTexture;
    public Texture2D lockNormalTexture;
    public GUITexture button;
    public GUIText label;
    private Texture2D targetNormalTexture;
    private Texture2D targetGlowTexture;
    private int status;

    ///<summary>
    //Zooming - In / Out GUI Buttons
    ///</summary>
    private float ConstantPercentage; //5.5% constant percentage
    private float height; //Store the value of the change in height to be decreased from the constant height of the texture
    private float width; //Store the value of the change in width to be decreased from the constant width of the texture
    private float ActualHeight;
    private float ActualWidth;
    private float ActualX;
    private float ActualY;
    //End of Zooming - In / Out GUI Buttons//

    public btn_Options()
    {
        ConstantPercentage = 5.5f;
    }

    public virtual void Start()
    {
        ///<summary>
        //Zooming-IO GUI Variables
        ///</summary>
        ActualHeight = button.pixelInset.height;
        ActualWidth = button.pixelInset.width;
        height = (button.pixelInset.height * ConstantPercentage) / 100;
        width = (button.pixelInset.width * ConstantPercentage) / 100;
        ActualX = button.pixelInset.x;
        ActualY = button.pixelInset.y;
        //End of Zooming-IO GUI Variables//

        if (PlayerPrefs.GetInt("ControlsType") == 0)
            PlayerPrefs.SetInt("ControlsType", 1);

        status = PlayerPrefs.GetInt("ControlsType");

        // Any stored value other than 1 is shown as touch here, even though OnMouseUpAsButton only
        // switches from 1 or 2.
        if (status == 1)
        {
            targetNormalTexture = normalTexture;
            label.text = "TILT\nCONTROLS";
        }
        else
        {
            targetNormalTexture = lockNormalTexture;
            label.text = "TOUCH\nCONTROLS";
        }

        button.texture = targetNormalTexture;
    }

    public virtual void Update()  //Update is called once per frame
    {
    }

    public virtual void OnMouseDown()
    {
        // While a purchase is pending (JCBridge.purchaseFlag nonzero) the button neither clicks
        // nor shrinks.
        if (JCBridge.purchaseFlag != 0) return;

        ///<summary>
        //Zooming-IO GUI On Mouse Click Function
        ///</summary>
        if (SoundBase.Instance != null)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.click);
        }
        // Shrink from the current inset, not from ActualHeight, so two presses with no release
        // would shrink it twice.
        float tempH = button.pixelInset.height - height;
        Rect tempR = button.pixelInset;
        tempR.height = tempH;
        button.pixelInset = tempR;
        float tempW = button.pixelInset.width - width;
        tempR = button.pixelInset;
        tempR.width = tempW;
        button.pixelInset = tempR;
        // Re-centre on the rest rectangle: with width 200 shrunk to 189, x moves right by 5.5.
        float tempX = ActualX + ((ActualWidth - button.pixelInset.width) / 2);
        tempR = button.pixelInset;
        tempR.x = tempX;
        button.pixelInset = tempR;
        float tempY = ActualY + ((ActualHeight - button.pixelInset.height) / 2);
        tempR = button.pixelInset;
        tempR.y = tempY;
        button.pixelInset = tempR;
        //End of Zooming-IO GUI on Mouse Click Function//
    }

    public virtual void OnMouseEnter()
    {
    }

    public virtual void OnMouseExit()
    {
        // During a pending purchase the pressed size is left as it is; it is only restored after
        // the purchase flag clears.
        if (JCBridge.purchaseFlag != 0) return;

        button.texture = targetNormalTexture;
        //Set the height to the constant height of the texture
        /*-----------------------------------------------Zooming-IO GUI On Mouse Exit Function----------------*/
        float tempH = ActualHeight;
        Rect tempR = button.pixelInset;
        tempR.height = tempH;
        button.pixelInset = tempR;
        //Set the width to the constant width of the texture
        float tempW = ActualWidth;
        tempR = button.pixelInset;
        tempR.width = tempW;
        button.pixelInset = tempR;
        //Set the x co-ordinate to be back to normal position before the decrease size of texture
        float tempX = ActualX;
        tempR = button.pixelInset;
        tempR.x = tempX;
        button.pixelInset = tempR;
        //Set the y co-ordinate to be back to normal position before the decrease size of texture
        float tempY = ActualY;
        tempR = button.pixelInset;
        tempR.y = tempY;
        button.pixelInset = tempR;
        //End of Zooming-IO GUI On Mouse Exit Function//
    }

    public virtual void OnMouseUpAsButton()
    {
        if (JCBridge.purchaseFlag != 0) return;

        /*-------------------------------------------Zooming-IO GUI On Mouse Click and Release Function--------------*/
        if (PlayerPrefs.GetInt("ControlsType", 1) == 1)
        {
            PlayerPrefs.SetInt("ControlsType", 2);
            targetNormalTexture = lockNormalTexture;
            label.text = "TOUCH\nCONTROLS";
        }
        else if (PlayerPrefs.GetInt("ControlsType") == 2)
        {
            PlayerPrefs.SetInt("ControlsType", 1);
            targetNormalTexture = normalTexture;
            label.text = "TILT\nCONTROLS";
        }

        button.texture = targetNormalTexture;

        // Release restores the exact rest rectangle saved in Start rather than growing the inset
        // back by the shrink amount.
        float tempH = ActualHeight; //Set the height to the constant height of the texture
        Rect tempR = button.pixelInset;
        tempR.height = tempH;
        button.pixelInset = tempR;
        float tempW = ActualWidth; //Set the width to the constant width of the texture
        tempR = button.pixelInset;
        tempR.width = tempW;
        button.pixelInset = tempR;
        float tempX = ActualX; //Set the x co-ordinate to be back to normal position before the decrease size of texture
        tempR = button.pixelInset;
        tempR.x = tempX;
        button.pixelInset = tempR;
        float tempY = ActualY;//Set the y co-ordinate to be back to normal position before the decrease size of texture
        tempR = button.pixelInset;
        tempR.y = tempY;
        button.pixelInset = tempR;
        //End of Zooming-IO GUI On Mouse Click and Release Function//
    }

    public virtual void Main()
    {
    }
}
