/*
 * Gives a vehicle a random body texture and tyre texture when it starts, and applies them to its
 * renderers. Update reapplies whenever a target index differs from the one already applied.
 * Because the current indices start at 0 and targets are at least 1, the first Update always
 * applies both.
 */
using System;
using UnityEngine;

[Serializable]
public class Links : MonoBehaviour
{
    public Transform actualBody;
    public Transform shadow;
    public Transform wheels;
    public Texture[] textures;
    public Texture[] tyres;
    /// <summary>
    /// targetTexture and targetTyre are 1-based indices into textures and tyres; setting either
    /// from outside makes the next Update apply it.
    /// </summary>
    public int targetTexture;
    public int currentTexture;
    public int targetTyre;
    public int currentTyre;
    public int vehiclenumber;

    public virtual void Start()
    {
        // Range with ints excludes the upper bound, so targetTexture runs from 1 to
        // textures.Length, and targetTyre likewise.
        this.targetTexture = UnityEngine.Random.Range(1, this.textures.Length + 1);
        this.targetTyre = UnityEngine.Random.Range(1, this.tyres.Length + 1);
    }

    public virtual void Update()
    {
        // Tyre changes are also skipped while the body has no Renderer.
        if(this.actualBody.GetComponent<Renderer>() != null) {
            if(this.currentTexture != this.targetTexture) {
                this.currentTexture = this.targetTexture;
                this.actualBody.GetComponent<Renderer>().material.mainTexture = this.textures[this.currentTexture - 1];
            }
            if(this.currentTyre != this.targetTyre) {
                this.currentTyre = this.targetTyre;
                // Every child of wheels needs a Renderer, since each one is given the same tyre
                // texture.
                for (int i = 0; i < this.wheels.childCount; i++)
                {
                    this.wheels.GetChild(i).GetComponent<Renderer>().material.mainTexture = this.tyres[this.currentTyre - 1];
                }
            }
        }
    }
}
