/*
 * Cycles a renderer's material through red, yellow, green, cyan, blue and magenta and back to red.
 * Each frame the current material is blended a little toward the target, so the colors drift
 * rather than switch.
 */
using UnityEngine;

/*
 * Rainbow Lerp
 */

public class RainbowLerp : MonoBehaviour
{
    public Renderer rend;

    public Material materialRed;
    public Material materialYellow;
    public Material materialGreen;
    public Material materialCyan;
    public Material materialBlue;
    public Material materialMagenta;
    Material materialNext;

    /// <summary>
    /// At lerpSpeed 25 and 60 frames per second this gains about 0.42 a frame (0.42, 0.83, 1.25),
    /// so the target advances about every fourth frame.
    /// </summary>
    float lerp;
    public float lerpSpeed;

    public RainbowLerp()
    {
        lerpSpeed = 25;
    }

    public virtual void Start()
    {
        materialNext = materialRed;
    }

    public virtual void Update()
    {
        if (lerp < 1)
            lerp = lerp + (lerpSpeed * Time.deltaTime);
        else
        {
            lerp = 0;
            if (materialNext == materialMagenta)
                materialNext = materialRed;
            else
            {
                if (materialNext == materialBlue) materialNext = materialMagenta;
                else
                {
                    if (materialNext == materialCyan) materialNext = materialBlue;
                    else
                    {
                        if (materialNext == materialGreen) materialNext = materialCyan;
                        else
                        {
                            if (materialNext == materialYellow) materialNext = materialGreen;
                            else
                            {
                                if (materialNext == materialRed) materialNext = materialYellow;
                            }
                        }
                    }
                }
            }
        }

        // Blends from the material's own current state, so the steps compound; the factor is lerp
        // / 10, from 0 up to about 0.125.
        rend.material.Lerp(rend.material, materialNext, lerp / 10);
    }

    public virtual void Main()
    {
    }
}
