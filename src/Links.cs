using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Links : MonoBehaviour
{
    public Transform actualBody;
    public Transform shadow;
    public Transform wheels;
    public Texture[] textures;
    public Texture[] tyres;
    public int targetTexture;
    public int currentTexture;
    public int targetTyre;
    public int currentTyre;
    public int vehiclenumber;

    /// <summary>
    /// Picks a random paint and tyre on start.
    /// </summary>
    public virtual void Start()
    {
        // Range with ints excludes the upper bound, so targetTexture runs from 1 to
        // textures.Length.
        this.targetTexture = UnityEngine.Random.Range(1, this.textures.Length + 1);
        // targetTyre runs from 0 to tyres.Length minus 1, but the lookup below subtracts 1, so the
        // value 0 would index -1.
        this.targetTyre = UnityEngine.Random.Range(0, this.tyres.Length);
    }

    public virtual void Update()
    {
        // Changes apply only while the body has a Renderer.
        if(this.actualBody.GetComponent<Renderer>() != null) {
            if(this.currentTexture != this.targetTexture) this.currentTexture = this.targetTexture;
            if(this.currentTyre != this.targetTyre) {
                this.currentTyre = this.targetTyre;
                for (int i = 0; i < this.wheels.childCount; i++)
                {
                    this.wheels.GetChild(i).GetComponent<Renderer>().material.mainTexture = this.tyres[this.currentTyre - 1];
                }
            }
        }
    }
}
