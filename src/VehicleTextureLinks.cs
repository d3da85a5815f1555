/*
 * Applies a chosen body texture and tyre texture to a vehicle's renderer, its wheels and their
 * reflection copies. The target indices are public, and Update repaints only when a target differs
 * from the value last applied, so frames with no change do no work.
 */
using UnityEngine;

[System.Serializable]
public class VehicleTextureLinks : MonoBehaviour
{
    public Transform reflection;
    public Transform reflectionWheels;
    public Transform wheels;
    public Texture[] textures;
    public Texture[] tyres;
    public int targetTexture; //1-based index into textures
    public int currentTexture;
    public int targetTyre; //1-based index into tyres
    public int currentTyre;

    public VehicleTextureLinks()
    {
    }

    public virtual void Awake()
    {
        // currentTexture and currentTyre start at 0, so setting both targets to 1 makes the first
        // Update apply the first body and tyre textures.
        targetTexture = 1;
        targetTyre = 1;
    }

    public virtual void Update()
    {
        if (currentTexture != targetTexture)
        {
            currentTexture = targetTexture;
            Texture bodyTexture = textures[currentTexture - 1];
            GetComponent<Renderer>().material.mainTexture = bodyTexture;
            reflection.GetComponent<Renderer>().material.mainTexture = bodyTexture;
        }

        if (currentTyre != targetTyre)
        {
            currentTyre = targetTyre;
            Texture tyreTexture = tyres[currentTyre - 1];
            // reflectionWheels must have at least as many children as wheels, matched by index i.
            for (int i = 0; i < wheels.childCount; i++)
            {
                wheels.GetChild(i).GetComponent<Renderer>().material.mainTexture = tyreTexture;
                reflectionWheels.GetChild(i).GetComponent<Renderer>().material.mainTexture = tyreTexture;
            }
        }
    }

    public virtual void Main()
    {
    }
}
