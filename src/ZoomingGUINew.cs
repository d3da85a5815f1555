using UnityEngine;

/// <summary>
/// Same press and shrink behaviour as ZoomingGUIButtons, but with a 5.5% shrink and no glow
/// texture.
/// </summary>
[System.Serializable]
public class ZoomingGUINew : MonoBehaviour
{
    private Texture2D normalTexture;
    public int flag; //if '0' then this GUI Button is Active;
    /// <summary>
    /// serial and carEffect are not read by any code in this class.
    /// </summary>
    public int serial;
    //Zooming - In / Out GUI Buttons Variables Section
    private float ConstantPercentage; //5.5% constant percentage
    private float height; //Store the value of the change in height to be decreased from the constant height of the texture
    private float width; //Store the value of the change in width to be decreased from the constant width of the texture
    private float ActualHeight;
    private float ActualWidth;
    private float ActualX;
    private float ActualY;
    //End of Zooming - In / Out GUI Buttons Variables Section//
    //Car Sound Variable
    public AudioClip carEffect;

    public ZoomingGUINew()
    {
        ConstantPercentage = 5.5f;
    }

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        // Captured in Start, not in Awake, so it records whatever texture other scripts set before
        // this object's Start ran.
        normalTexture = (Texture2D)GetComponent<GUITexture>().texture; //Store the original GUI texture of button to revert back
        //Zooming-IO GUI Variables Section
        ActualHeight = GetComponent<GUITexture>().pixelInset.height;
        ActualWidth = GetComponent<GUITexture>().pixelInset.width;
        // Shrink amount taken from the size at Start; an 80-pixel-high inset loses 4.4 pixels
        // while pressed.
        height = (GetComponent<GUITexture>().pixelInset.height * ConstantPercentage) / 100;
        width = (GetComponent<GUITexture>().pixelInset.width * ConstantPercentage) / 100;
        ActualX = GetComponent<GUITexture>().pixelInset.x;
        ActualY = GetComponent<GUITexture>().pixelInset.y;
        //End of Zooming-IO GUI Variables Section//
        flag = 0;
    }

    public virtual void OnMouseEnter()
    {
    }

    public virtual void OnMouseExit()
    {
        if (JCBridge.purchaseFlag != 0) return;

        if (flag == 0)
        {

            // Exit and release both restore the texture, although OnMouseDown never changes it.
            GetComponent<GUITexture>().texture = normalTexture;
            /*-----------------------------------------------Zooming-IO GUI On Mouse Exit Function----------------*/
            float tempH = ActualHeight; //Set the height to the constant height of the texture
            Rect tempR = GetComponent<GUITexture>().pixelInset;
            tempR.height = tempH;
            GetComponent<GUITexture>().pixelInset = tempR;
            float tempW = ActualWidth; //Set the width to the constant width of the texture
            tempR = GetComponent<GUITexture>().pixelInset;
            tempR.width = tempW;
            GetComponent<GUITexture>().pixelInset = tempR;
            float tempX = ActualX; //Set the x co-ordinate to be back to normal position before the decrease size of texture
            tempR = GetComponent<GUITexture>().pixelInset;
            tempR.x = tempX;
            GetComponent<GUITexture>().pixelInset = tempR;
            float tempY = ActualY;//Set the y co-ordinate to be back to normal position before the decrease size of texture
            tempR = GetComponent<GUITexture>().pixelInset;
            tempR.y = tempY;
            GetComponent<GUITexture>().pixelInset = tempR;

            //End of Zooming-IO GUI On Mouse Exit Function//
        }
    }

    public virtual void OnMouseDown()
    {
        if (JCBridge.purchaseFlag != 0) return;

        if (flag == 0)
        {
            /*-----------------------------------------------Zooming-IO GUI Function---------------*/
            float tempH = GetComponent<GUITexture>().pixelInset.height - height;
            Rect tempR = GetComponent<GUITexture>().pixelInset;
            tempR.height = tempH;
            GetComponent<GUITexture>().pixelInset = tempR;
            float tempW = GetComponent<GUITexture>().pixelInset.width - width;
            tempR = GetComponent<GUITexture>().pixelInset;
            tempR.width = tempW;
            GetComponent<GUITexture>().pixelInset = tempR;
            // Recentre on the saved rest origin; a 200-wide inset shrunk to 189 moves x by 5.5.
            float tempX = ActualX + ((ActualWidth - GetComponent<GUITexture>().pixelInset.width) / 2);
            tempR = GetComponent<GUITexture>().pixelInset;
            tempR.x = tempX;
            GetComponent<GUITexture>().pixelInset = tempR;
            float tempY = ActualY + ((ActualHeight - GetComponent<GUITexture>().pixelInset.height) / 2);
            tempR = GetComponent<GUITexture>().pixelInset;
            tempR.y = tempY;
            GetComponent<GUITexture>().pixelInset = tempR;
            //End of Zooming-IO GUI Function//
        }
    }

    public virtual void OnMouseUpAsButton()
    {
        // While JCBridge.purchaseFlag is nonzero the pressed size stays until a later exit or
        // release after the flag clears.
        if (JCBridge.purchaseFlag != 0) return;

        if (flag == 0)
        {
            /*---------------------------------------Zooming-IO GUI Function--------------------------*/
            GetComponent<GUITexture>().texture = normalTexture;

            float tempH = ActualHeight;//Set the height to the constant height of the texture
            Rect tempR = GetComponent<GUITexture>().pixelInset;
            tempR.height = tempH;
            GetComponent<GUITexture>().pixelInset = tempR;
            float tempW = ActualWidth;//Set the width to the constant width of the texture
            tempR = GetComponent<GUITexture>().pixelInset;
            tempR.width = tempW;
            GetComponent<GUITexture>().pixelInset = tempR;
            float tempX = ActualX;//Set the x co-ordinate to be back to normal position before the decrease size of texture
            tempR = GetComponent<GUITexture>().pixelInset;
            tempR.x = tempX;
            GetComponent<GUITexture>().pixelInset = tempR;
            float tempY = ActualY;//Set the y co-ordinate to be back to normal position before the decrease size of texture
            tempR = GetComponent<GUITexture>().pixelInset;
            tempR.y = tempY;
            GetComponent<GUITexture>().pixelInset = tempR;

            //End of Zooming-IO GUI Function//
        }
    }


    public virtual void Main()
    {
    }
}
