/*
 * Gives the player's renderer a material colour whose red, green and blue channels are each 0, 0.5
 * or 1, and keeps that colour in PlayerPrefs; all of this happens in Start. When the GameOver key
 * exists, a new colour is always drawn. Otherwise the colour saved under ColorR, ColorG and ColorB
 * is reused if ColorPlayer exists, and a new one is drawn only when it does not. A drawn colour
 * that comes out pure white is drawn again once, then one that is pure black. Each draw ends by
 * saving the three channels and setting ColorPlayer.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ColorPlayer : MonoBehaviour
{
    /// <summary>
    /// Holds the latest random draw, 0 to 2; Random.Range with int bounds excludes 3, so the draw
    /// scales to channel values 0, 0.5 and 1.
    /// </summary>
    public int numero;

    ////COLOR PLAYER
    public virtual void Start()
    {
        // Color is a struct, so each channel change is made on a copy and then written back to the
        // material.
        Color color;

        // GameOver forces a new colour even when one is already saved.
        if (PlayerPrefs.HasKey("GameOver"))
        {
            // Three independent draws give 27 possible colours. For example, draws 2, 0, 1 give
            // (1, 0, 0.5).
            numero = Random.Range(0, 3);
            color = GetComponent<Renderer>().material.color;
            color.r = 0.5f * numero;
            GetComponent<Renderer>().material.color = color;

            numero = Random.Range(0, 3);
            color = GetComponent<Renderer>().material.color;
            color.g = 0.5f * numero;
            GetComponent<Renderer>().material.color = color;

            numero = Random.Range(0, 3);
            color = GetComponent<Renderer>().material.color;
            color.b = 0.5f * numero;
            GetComponent<Renderer>().material.color = color;

            // The exact comparison with 1 holds because 0.5 times 2 is exactly 1 in float. White,
            // with all three channels at 1, gets one full redraw, and the black test below is the
            // only check on that redraw.
            if (GetComponent<Renderer>().material.color.r == 1)
                if (GetComponent<Renderer>().material.color.g == 1)
                    if (GetComponent<Renderer>().material.color.b == 1)
                    {                           
                        numero = Random.Range(0, 3);
                        color = GetComponent<Renderer>().material.color;
                        color.r = 0.5f * numero;
                        GetComponent<Renderer>().material.color = color;
                        
                        numero = Random.Range(0, 3);
                        color = GetComponent<Renderer>().material.color;
                        color.g = 0.5f * numero;
                        GetComponent<Renderer>().material.color = color;
                        
                        numero = Random.Range(0, 3);
                        color = GetComponent<Renderer>().material.color;
                        color.b = 0.5f * numero;
                        GetComponent<Renderer>().material.color = color;
                    }

            // Black, with all three channels at 0, also gets one full redraw that is not tested
            // again, so a redraw can still end white or black. Alpha is never changed.
            if (GetComponent<Renderer>().material.color.r == 0)
                if (GetComponent<Renderer>().material.color.g == 0)
                    if (GetComponent<Renderer>().material.color.b == 0)
                    {                           
                        numero = Random.Range(0, 3);
                        color = GetComponent<Renderer>().material.color;
                        color.r = 0.5f * numero;
                        GetComponent<Renderer>().material.color = color;
                        
                        numero = Random.Range(0, 3);
                        color = GetComponent<Renderer>().material.color;
                        color.g = 0.5f * numero;
                        GetComponent<Renderer>().material.color = color;
                        
                        numero = Random.Range(0, 3);
                        color = GetComponent<Renderer>().material.color;
                        color.b = 0.5f * numero;
                        GetComponent<Renderer>().material.color = color;
                    }

            // The channels are saved as read back from the material, so the next Start without
            // GameOver restores this exact colour.
            PlayerPrefs.SetFloat("ColorR", GetComponent<Renderer>().material.color.r);
            PlayerPrefs.SetFloat("ColorG", GetComponent<Renderer>().material.color.g);
            PlayerPrefs.SetFloat("ColorB", GetComponent<Renderer>().material.color.b);
            // Only the presence of ColorPlayer is checked in this file; its value 0 is never read
            // here.
            PlayerPrefs.SetInt("ColorPlayer", 0);
        }
        
        // The GameOver branch above does not delete its key, so at most one of the two branches
        // runs.
        if (!PlayerPrefs.HasKey("GameOver"))
        {
            // Copies a saved colour back channel by channel. GetFloat gives 0 for a missing
            // channel key.
            if (PlayerPrefs.HasKey("ColorPlayer"))
            {
                color = GetComponent<Renderer>().material.color;
                color.r = PlayerPrefs.GetFloat("ColorR");
                GetComponent<Renderer>().material.color = color;
                
                color = GetComponent<Renderer>().material.color;
                color.g = PlayerPrefs.GetFloat("ColorG");
                GetComponent<Renderer>().material.color = color;
                
                color = GetComponent<Renderer>().material.color;
                color.b = PlayerPrefs.GetFloat("ColorB");
                GetComponent<Renderer>().material.color = color;
            }
            
            // On a first start with no saved colour, this does the same draw, white and black
            // redraws, and save as the GameOver branch.
            if (!PlayerPrefs.HasKey("ColorPlayer"))
            {
                numero = Random.Range(0, 3);
                color = GetComponent<Renderer>().material.color;
                color.r = 0.5f * numero;
                GetComponent<Renderer>().material.color = color;
                
                numero = Random.Range(0, 3);
                color = GetComponent<Renderer>().material.color;
                color.g = 0.5f * numero;
                GetComponent<Renderer>().material.color = color;
                
                numero = Random.Range(0, 3);
                color = GetComponent<Renderer>().material.color;
                color.b = 0.5f * numero;
                GetComponent<Renderer>().material.color = color;

                if (GetComponent<Renderer>().material.color.r == 1)
                    if (GetComponent<Renderer>().material.color.g == 1)
                        if (GetComponent<Renderer>().material.color.b == 1)
                        {                           
                            numero = Random.Range(0, 3);
                            color = GetComponent<Renderer>().material.color;
                            color.r = 0.5f * numero;
                            GetComponent<Renderer>().material.color = color;
                            
                            numero = Random.Range(0, 3);
                            color = GetComponent<Renderer>().material.color;
                            color.g = 0.5f * numero;
                            GetComponent<Renderer>().material.color = color;
                            
                            numero = Random.Range(0, 3);
                            color = GetComponent<Renderer>().material.color;
                            color.b = 0.5f * numero;
                            GetComponent<Renderer>().material.color = color;
                        }

                if (GetComponent<Renderer>().material.color.r == 0)
                    if (GetComponent<Renderer>().material.color.g == 0)
                        if (GetComponent<Renderer>().material.color.b == 0)
                        {                           
                            numero = Random.Range(0, 3);
                            color = GetComponent<Renderer>().material.color;
                            color.r = 0.5f * numero;
                            GetComponent<Renderer>().material.color = color;
                            
                            numero = Random.Range(0, 3);
                            color = GetComponent<Renderer>().material.color;
                            color.g = 0.5f * numero;
                            GetComponent<Renderer>().material.color = color;
                            
                            numero = Random.Range(0, 3);
                            color = GetComponent<Renderer>().material.color;
                            color.b = 0.5f * numero;
                            GetComponent<Renderer>().material.color = color;
                        }
                
                // After this save, later starts without GameOver take the restore branch above.
                PlayerPrefs.SetFloat("ColorR", GetComponent<Renderer>().material.color.r);
                PlayerPrefs.SetFloat("ColorG", GetComponent<Renderer>().material.color.g);
                PlayerPrefs.SetFloat("ColorB", GetComponent<Renderer>().material.color.b);
                PlayerPrefs.SetInt("ColorPlayer", 0);
            }
        }
    }
}
