/*
 * On click release, plays the click sound, stops the shared AudioSource if it is still playing,
 * then shows the loading object and loads the GamePlay scene.
 */
using UnityEngine;

[System.Serializable]
public class btn_VehiclePlay : MonoBehaviour
{
    public Transform loading;

    public btn_VehiclePlay()
    {
    }

    public virtual void OnMouseUpAsButton()
    {
        if (SoundBase.Instance != null)
        {

            SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.click);
        }

        // The null check comes first, because isPlaying is read through SoundBase.Instance.
        if (SoundBase.Instance != null && SoundBase.Instance.GetComponent<AudioSource>().isPlaying)
        {
            SoundBase.Instance.GetComponent<AudioSource>().Stop();
        }

        loading.gameObject.SetActive(true);
        UnityEngine.SceneManagement.SceneManager.LoadScene("GamePlay");
    }

    public virtual void Main()
    {
    }
}
