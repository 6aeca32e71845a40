/*
 * Tints a background by the local clock hour every frame, using dawn, day, dusk and night shades,
 * or a fixed dark shade whenever the "Regen" preference key exists. FondoCambioGuiTexture picks
 * its target by flags: a Renderer's material for isla or normal, otherwise a GUITexture.
 * FondoCambioRenderer always tints a Renderer and also shows the noche object only at night. Both
 * re-read the hour and the key each Update, so changes take effect on the next frame.
 */
using System;
using UnityEngine;

[Serializable]
public class FondoCambioGuiTexture : MonoBehaviour
{
    public int hora;
    /// <summary>
    /// Uses the same hour bands as isla with roughly half the brightness, for example 0.5 instead
    /// of 1 by day. If isla and normal are both set, both blocks run and normal's colour, applied
    /// later, is the one that stays.
    /// </summary>
    public bool normal;
    public bool isla;

    public void Update()
    {
        hora = DateTime.Now.Hour;

        if (isla)
        {
            // The key's presence alone selects the dark shade; its stored value is never read.
            if (PlayerPrefs.HasKey("Regen"))
            {
                SetRendererColor(0.5f, 0.5f, 0.5f);
            }
            else
            {
                // The bands (7–8, 9–19, 20, 21–23, 0–6) do not overlap and cover every hour, so
                // exactly one colour is applied. For example, hour 20 gives the dusk tint (0.7,
                // 0.5, 0.5).
                if (hora > 6 && hora <= 8)
                {
                    SetRendererColor(0.7f, 0.5f, 0.25f);
                }
                if (hora > 8 && hora <= 19)
                {
                    SetRendererColor(1f, 1f, 1f);
                }
                if (hora > 19 && hora < 21)
                {
                    SetRendererColor(0.7f, 0.5f, 0.5f);
                }
                if (hora >= 21)
                {
                    SetRendererColor(0.5f, 0.5f, 0.5f);
                }
                if (hora <= 6)
                {
                    SetRendererColor(0.5f, 0.5f, 0.5f);
                }
            }
        }

        if (normal)
        {
            if (PlayerPrefs.HasKey("Regen"))
            {
                SetRendererColor(0.25f, 0.25f, 0.25f);
            }
            else
            {
                if (hora > 6 && hora <= 8)
                {
                    SetRendererColor(0.35f, 0.25f, 0.12f);
                }
                if (hora > 8 && hora <= 19)
                {
                    SetRendererColor(0.5f, 0.5f, 0.5f);
                }
                if (hora > 19 && hora < 21)
                {
                    SetRendererColor(0.35f, 0.25f, 0.25f);
                }
                if (hora >= 21)
                {
                    SetRendererColor(0.25f, 0.25f, 0.25f);
                }
                if (hora <= 6)
                {
                    SetRendererColor(0.25f, 0.25f, 0.25f);
                }
            }
        }

        // With neither flag set, the object needs a GUITexture component instead of a Renderer.
        if (!isla && !normal)
        {
            if (PlayerPrefs.HasKey("Regen"))
            {
                SetGuiTextureColor(0.25f, 0.25f, 0.25f);
            }
            else
            {
                if (hora > 6 && hora <= 8)
                {
                    SetGuiTextureColor(0.35f, 0.25f, 0.12f);
                }
                if (hora > 8 && hora <= 19)
                {
                    SetGuiTextureColor(0.5f, 0.5f, 0.5f);
                }
                if (hora > 19 && hora < 21)
                {
                    SetGuiTextureColor(0.35f, 0.25f, 0.25f);
                }
                if (hora >= 21)
                {
                    SetGuiTextureColor(0.25f, 0.25f, 0.25f);
                }
                if (hora <= 6)
                {
                    SetGuiTextureColor(0.25f, 0.25f, 0.25f);
                }
            }
        }
    }

    /// <summary>
    /// Reads the current colour and replaces only red, green and blue, so the material's existing
    /// alpha is kept.
    /// </summary>
    private void SetRendererColor(float r, float g, float b)
    {
        Color color = GetComponent<Renderer>().material.color;
        color.r = r;
        color.g = g;
        color.b = b;
        GetComponent<Renderer>().material.color = color;
    }

    private void SetGuiTextureColor(float r, float g, float b)
    {
        Color color = GetComponent<GUITexture>().color;
        color.r = r;
        color.g = g;
        color.b = b;
        GetComponent<GUITexture>().color = color;
    }
}

[Serializable]
public class FondoCambioRenderer : MonoBehaviour
{
    public int hora;
    /// <summary>
    /// Must be assigned, because Update calls SetActive on it every frame.
    /// </summary>
    public GameObject noche;

    public void Update()
    {
        hora = DateTime.Now.Hour;

        if (PlayerPrefs.HasKey("Regen"))
        {
            noche.SetActive(false);
            SetRendererColor(0.5f, 0.5f, 0.5f);
        }
        else
        {
            // These bands differ from the other class: dawn starts at 6, and dusk runs from 20
            // through 21. So hour 21 is still dusk here but night in FondoCambioGuiTexture.
            if (hora > 5 && hora <= 8)
            {
                noche.SetActive(false);
                SetRendererColor(0.75f, 0.5f, 0.25f);
            }
            if (hora > 8 && hora <= 19)
            {
                noche.SetActive(false);
                SetRendererColor(1f, 1f, 1f);
            }
            if (hora > 19 && hora <= 21)
            {
                noche.SetActive(false);
                SetRendererColor(0.75f, 0.5f, 0.5f);
            }
            // Only hours 22–23 and 0–5 show noche. Every other branch, including the "Regen" case,
            // hides it.
            if (hora > 21)
            {
                noche.SetActive(true);
                SetRendererColor(0.5f, 0.5f, 0.5f);
            }
            if (hora <= 5)
            {
                noche.SetActive(true);
                SetRendererColor(0.5f, 0.5f, 0.5f);
            }
        }
    }

    private void SetRendererColor(float r, float g, float b)
    {
        Color color = GetComponent<Renderer>().material.color;
        color.r = r;
        color.g = g;
        color.b = b;
        GetComponent<Renderer>().material.color = color;
    }
}
