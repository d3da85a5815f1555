/*
 * On click release, plays the click sound if a SoundBase instance exists, then activates the
 * loading object so it shows while the Shop scene loads. Awake keeps the starting GUITexture image
 * in normalTexture.
 */
using UnityEngine;

[System.Serializable]
public class btn_VehicleDisplayShop : MonoBehaviour
{
    private Texture2D normalTexture; //Store the original GUI texture of button to revert back
    public Transform loading;

    public btn_VehicleDisplayShop()
    {
    }

    public virtual void Awake()
    {
        normalTexture = (Texture2D)GetComponent<GUITexture>().texture;
    }

    public virtual void OnMouseUpAsButton()
    {
        if (SoundBase.Instance != null)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.click);
        }
        loading.gameObject.SetActive(true);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Shop");
    }

    public virtual void Main()
    {
    }
}
