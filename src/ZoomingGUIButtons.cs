using UnityEngine;

/// <summary>
/// Generic pressable button that shows glowTexture while held; flag set to nonzero disables all
/// three handlers.
/// </summary>
[System.Serializable]
public class ZoomingGUIButtons : MonoBehaviour
{
    private Texture2D normalTexture;
    /// <summary>
    /// Start resets this to 0, so a value set in the Inspector is overwritten.
    /// </summary>
    public int flag; //if '0' then this GUI Button is Active;
    public Texture2D glowTexture;
    //Zooming - In / Out GUI Buttons Variables Section
    private float ConstantPercentage; //5.5% constant percentage
    private float height; //Store the value of the change in height to be decreased from the constant height of the texture
    private float width; //Store the value of the change in width to be decreased from the constant width of the texture
    private float ActualHeight;
    private float ActualWidth;
    private float ActualX;
    private float ActualY;
    //End of Zooming - In / Out GUI Buttons Variables Section//

    public ZoomingGUIButtons()
    {
        ConstantPercentage = 5.5f;
    }

    public virtual void Awake()
    {
        // Captured in Awake, before any other script's Start can swap the texture, so exit and
        // release restore the texture the button was authored with.
        normalTexture = (Texture2D)GetComponent<GUITexture>().texture;
    }

    public virtual void Start()
    {
        //Zooming-IO GUI Variables Section
        ActualHeight = GetComponent<GUITexture>().pixelInset.height;
        ActualWidth = GetComponent<GUITexture>().pixelInset.width;
        // The shrink amount is 0 here, so a press only swaps in the glow texture and recentres,
        // and the size stays the same.
        height = 0;
        width = 0;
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
        // A pending purchase also blocks the restore, so a button pressed before the purchase
        // started keeps its glow until the next exit or release.
        if (JCBridge.purchaseFlag != 0) return;

        if (flag == 0)
        {

            GetComponent<GUITexture>().texture = normalTexture;
            /*-----------------------------------------------Zooming-IO GUI On Mouse Exit Function----------------*/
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

            //End of Zooming-IO GUI On Mouse Exit Function//
        }
    }

    public virtual void OnMouseDown()
    {
        if (JCBridge.purchaseFlag != 0) return;

        if (flag == 0)
        {

            GetComponent<GUITexture>().texture = glowTexture;
            /*-----------------------------------------------Zooming-IO GUI Function---------------*/
            float tempH = GetComponent<GUITexture>().pixelInset.height - height;
            Rect tempR = GetComponent<GUITexture>().pixelInset;
            tempR.height = tempH;
            GetComponent<GUITexture>().pixelInset = tempR;
            float tempW = GetComponent<GUITexture>().pixelInset.width - width;
            tempR = GetComponent<GUITexture>().pixelInset;
            tempR.width = tempW;
            GetComponent<GUITexture>().pixelInset = tempR;
            // Centre relative to the saved rest origin so the shrunk button stays centred on the
            // same spot.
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
        if (JCBridge.purchaseFlag != 0) return;

        if (flag == 0)
        {

            // Release always puts back the normal texture and the saved rest rectangle, even if
            // the press happened while flag was nonzero.
            GetComponent<GUITexture>().texture = normalTexture;
            /*---------------------------------------Zooming-IO GUI Function--------------------------*/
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
