/*
 * Runs one button on the vehicle selection screen, whose role is set by btnType. Type 1 picks the
 * selected item. Types 2 and 3 pick a paint or tyre. Type 4 picks an upgrade. Start captures the
 * button's normal texture and creates price labels where needed. Update syncs visibility, glow
 * state and labels with the static fields of VehicleDisplayRotation and with PlayerPrefs. Mouse
 * handlers write the player's choice back into those statics.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_VehicleSelection : MonoBehaviour
{
    public int btnType;
    public int btnNumber;
    /// <summary>
    /// This is taken from the GUITexture's texture in Start. Update swaps the button between this
    /// texture and glowTexture.
    /// </summary>
    private Texture2D normalTexture;
    public Transform labelPrefab;
    public Texture2D glowTexture;
    private AKLabel priceLabel;
    /// <summary>
    /// Starts at 0, so any nonzero upgrade price refreshes the label on the first Update. A price
    /// of -1 marks the upgrade as unavailable.
    /// </summary>
    private int upgradePriceLocal;
    public int serial;

    public virtual void Start()
    {
        this.normalTexture = (Texture2D)this.GetComponent<GUITexture>().texture;
        // Integer math scales 20 at a height of 640. For example, a height of 1080 gives 21600 /
        // 640 = 33.75, truncated to 33.
        var labelSize = (20 * Screen.height) / 640;
        if(this.btnType == 2 && this.btnNumber >= 4) {
            // Converts the button's pixel inset into offsets from the screen centre. The label is
            // placed at 55% of the width and 89% of the height. Only paints numbered 4 and up get
            // a price label.
            this.priceLabel = new AKLabel(this.labelPrefab, new Vector3((this.GetComponent<GUITexture>().pixelInset.x + (this.GetComponent<GUITexture>().pixelInset.width * 0.55f)) - (Screen.width / 2f), (this.GetComponent<GUITexture>().pixelInset.y + (this.GetComponent<GUITexture>().pixelInset.height * 0.89f)) - (Screen.height / 2f), 3f), string.Format("{0:F0}", VehicleDisplayRotation.paintPrice[this.btnNumber]), labelSize);
            this.priceLabel.setAnchor(TextAnchor.UpperCenter);
            this.priceLabel.setAlignment(TextAlignment.Left);
            this.priceLabel.setColor(Color.black);
        }
        if(this.btnType == 3 && this.btnNumber >= 4) {
            this.priceLabel = new AKLabel(this.labelPrefab, new Vector3((this.GetComponent<GUITexture>().pixelInset.x + (this.GetComponent<GUITexture>().pixelInset.width * 0.55f)) - (Screen.width / 2f), (this.GetComponent<GUITexture>().pixelInset.y + (this.GetComponent<GUITexture>().pixelInset.height * 0.99f)) - (Screen.height / 2f), 3f), string.Format("{0:F0}", VehicleDisplayRotation.tyrePrice[this.btnNumber]), labelSize);
            this.priceLabel.setAnchor(TextAnchor.UpperCenter);
            this.priceLabel.setAlignment(TextAlignment.Left);
            this.priceLabel.setColor(Color.black);
        }
        // Every upgrade button gets a label regardless of its number, and the label keeps its
        // default colour.
        if(this.btnType == 4) {
            this.priceLabel = new AKLabel(this.labelPrefab, new Vector3((this.GetComponent<GUITexture>().pixelInset.x + (this.GetComponent<GUITexture>().pixelInset.width * 0.48f)) - (Screen.width / 2f), (this.GetComponent<GUITexture>().pixelInset.y + (this.GetComponent<GUITexture>().pixelInset.height * 0.26f)) - (Screen.height / 2f), 3f), string.Format("{0:F0}", VehicleDisplayRotation.upgradePrice[this.btnNumber]), labelSize);
            this.priceLabel.setAnchor(TextAnchor.MiddleLeft);
            this.priceLabel.setAlignment(TextAlignment.Left);
            this.upgradePriceLocal = 0;
        }
        // Labels start hidden; Update decides when to show them.
        if(this.priceLabel != null) this.priceLabel.setActive(false);
    }

    public virtual void Update()
    {
        if(this.btnType == 1) {
            if(VehicleDisplayRotation.currentSelectedItem == this.btnNumber && this.GetComponent<GUITexture>().texture != this.glowTexture) this.GetComponent<GUITexture>().texture = this.glowTexture;
            if(VehicleDisplayRotation.currentSelectedItem != this.btnNumber && this.GetComponent<GUITexture>().texture != this.normalTexture) this.GetComponent<GUITexture>().texture = this.normalTexture;
        }
        if(this.btnType == 2 || this.btnType == 3 || this.btnType == 4) {
            // A type 2 to 4 button is visible only while currentSelectedItem equals its btnType. A
            // type 1 button whose number is 2, 3 or 4 therefore reveals that group.
            if(VehicleDisplayRotation.currentSelectedItem == this.btnType && !this.GetComponent<GUITexture>().enabled) this.GetComponent<GUITexture>().enabled = true;
            if(VehicleDisplayRotation.currentSelectedItem != this.btnType && this.GetComponent<GUITexture>().enabled) this.GetComponent<GUITexture>().enabled = false;
            // Moves the shared border to the visible paint button that matches the displayed
            // vehicle's target texture. The next line does the same for tyres.
            if(VehicleDisplayRotation.currentSelectedItem == 2 && VehicleDisplayRotation.currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTexture == this.btnNumber && this.GetComponent<GUITexture>().enabled) VehicleDisplayRotation.colourBorderPosition = new Vector2(this.GetComponent<GUITexture>().pixelInset.x, this.GetComponent<GUITexture>().pixelInset.y);
            if(VehicleDisplayRotation.currentSelectedItem == 3 && VehicleDisplayRotation.currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTyre == this.btnNumber && this.GetComponent<GUITexture>().enabled) VehicleDisplayRotation.colourBorderPosition = new Vector2(this.GetComponent<GUITexture>().pixelInset.x, this.GetComponent<GUITexture>().pixelInset.y);
            // The else pairs with the featuresVisible test. Buttons without a label skip this
            // whole block.
            if(this.priceLabel != null) if(!VehicleDisplayRotation.featuresVisible) {
                if(this.priceLabel.active) this.priceLabel.setActive(false);
            }
            else {
                if(this.btnType == 2 || this.btnType == 3) {
                    // A paint or tyre price is shown only while the button glows. Glow is set
                    // below from PlayerPrefs, so the label reacts one frame later.
                    if(this.GetComponent<GUITexture>().enabled && this.GetComponent<GUITexture>().texture == this.glowTexture && !this.priceLabel.active) this.priceLabel.setActive(true);
                    if(!this.GetComponent<GUITexture>().enabled || this.GetComponent<GUITexture>().texture == this.normalTexture) if(this.priceLabel.active) this.priceLabel.setActive(false);
                }
                if(this.btnType == 4) {
                    // An upgrade price is shown only while the button is not glowing. Glow is set
                    // when the price is -1.
                    if(this.GetComponent<GUITexture>().enabled && this.GetComponent<GUITexture>().texture != this.glowTexture && !this.priceLabel.active) this.priceLabel.setActive(true);
                    if(!this.GetComponent<GUITexture>().enabled && this.priceLabel.active) this.priceLabel.setActive(false);
                }
            }
        }
        if(this.btnType == 2) {
            // The key combines the displayed car and the button number, so car 2 with button 5
            // reads "PaintStatus2_5". An unset key reads 0 and glows. Values other than 0 and 1
            // leave the texture as it is.
            if(PlayerPrefs.GetInt(string.Format("PaintStatus{0:F0}_{1:F0}", VehicleDisplayRotation.targetDisplayedCar, this.btnNumber)) == 0 && this.GetComponent<GUITexture>().texture != this.glowTexture) this.GetComponent<GUITexture>().texture = this.glowTexture;
            if(PlayerPrefs.GetInt(string.Format("PaintStatus{0:F0}_{1:F0}", VehicleDisplayRotation.targetDisplayedCar, this.btnNumber)) == 1 && this.GetComponent<GUITexture>().texture != this.normalTexture) this.GetComponent<GUITexture>().texture = this.normalTexture;
        }
        if(this.btnType == 3) {
            if(PlayerPrefs.GetInt(string.Format("TyreStatus{0:F0}_{1:F0}", VehicleDisplayRotation.targetDisplayedCar, this.btnNumber)) == 0 && this.GetComponent<GUITexture>().texture != this.glowTexture) this.GetComponent<GUITexture>().texture = this.glowTexture;
            if(PlayerPrefs.GetInt(string.Format("TyreStatus{0:F0}_{1:F0}", VehicleDisplayRotation.targetDisplayedCar, this.btnNumber)) == 1 && this.GetComponent<GUITexture>().texture != this.normalTexture) this.GetComponent<GUITexture>().texture = this.normalTexture;
        }
        // Refreshes only when the price changes. A price of -1 sets the ZoomingGUINew flag to 1,
        // makes the button glow and hides the label.
        if(this.btnType == 4 && this.upgradePriceLocal != VehicleDisplayRotation.upgradePrice[this.btnNumber]) {
            this.upgradePriceLocal = VehicleDisplayRotation.upgradePrice[this.btnNumber];
            if(this.upgradePriceLocal != -1) {
                this.priceLabel.setString(string.Format("{0:F0}", VehicleDisplayRotation.upgradePrice[this.btnNumber]));
                this.GetComponent<ZoomingGUINew>().flag = 0;
                this.GetComponent<GUITexture>().texture = this.normalTexture;
            }
            else {
                this.GetComponent<ZoomingGUINew>().flag = 1;
                this.GetComponent<GUITexture>().texture = this.glowTexture;
                this.priceLabel.setActive(false);
            }
        }
    }

    public virtual void OnMouseDown()
    {
        // Selections are written on press, before the mouse is released.
        if(this.btnType == 1) VehicleDisplayRotation.currentSelectedItem = this.btnNumber;
        if(this.btnType == 2) VehicleDisplayRotation.selectedColour = this.btnNumber;
        if(this.btnType == 3) VehicleDisplayRotation.selectedTyre = this.btnNumber;
    }

    public virtual void OnMouseUpAsButton()
    {
        // An upgrade is chosen only on a release over the button, and only while its price is not
        // -1.
        if(this.btnType == 4 && this.upgradePriceLocal != -1) VehicleDisplayRotation.selectedUpgrade = this.btnNumber;
    }
}
