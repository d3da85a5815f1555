/*
 * On click release, plays the shared click sound if a SoundBase instance exists, shows the loading
 * object, then loads the LevelSelection scene.
 */
using UnityEngine;

[System.Serializable]
public class btn_VS_Back : MonoBehaviour
{
    public Transform loading;

    public btn_VS_Back()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        if (SoundBase.Instance != null)
        {
            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.click);
        }
        loading.gameObject.SetActive(true);
        UnityEngine.SceneManagement.SceneManager.LoadScene("LevelSelection");
    }

    public virtual void Main()
    {
    }
}
