/*
 * Arena version of the face animator. It swaps this Renderer's main texture through an idle cycle
 * driven from Update and through timed coroutines that hold one of the flags A, AL, C, D, P or E
 * while they run. Health is read from its own resultado, which Update recomputes each frame from
 * the PlayerArena statics. The Player and Enemigo flags, together with the saved Status value,
 * choose which side's health is read. Muerto sets Dead. From then on every other coroutine does
 * nothing, and Update only repaints Muerte.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OjosArena : MonoBehaviour
{
    public GameObject Sangre;

    public bool A; //Atacando
    public bool AL; //Alegre
    public bool C; //Contento
    public bool D; //Defensa
    public bool P; //Parpadeo
    public bool E; //Enfadado

    public bool Menu;

    /// <summary>
    /// Set only by Muerto and never cleared in this class. Once it is true, every guarded coroutine
    /// is a no-op and Update only reapplies Muerte.
    /// </summary>
    public bool Dead;

    public Texture Ataque1;
    public Texture Ataque2;

    public Texture Contento1;
    public Texture Contento2;

    public Texture Enfadado1;

    public Texture Tocado1;

    public Texture Defensa1;
    public Texture Defensa2;

    public Texture Normal1;
    public Texture Normal2;
    public Texture Normal3;
    public Texture Normal4;

    public Texture Muerte;

    public Texture Herido1;
    public Texture Herido2;

    public Texture Parpadeo1;
    public Texture Parpadeo2;
    public Texture Parpadeo3;
    public Texture ParpadeoHerido1;
    public Texture ParpadeoHerido2;
    public Texture ParpadeoHerido3;

    /// <summary>
    /// Health fraction recomputed each Update while alive. Example: 3 of 20 gives 0.15, which
    /// counts as low because every test uses &lt;= 0.15.
    /// </summary>
    public float resultado;

    private float counter;
    private float counter2;

    /// <summary>
    /// Choose which side's health this face reads. Which PlayerArena pair that is depends on the
    /// Status value.
    /// </summary>
    public bool Player;
    public bool Enemigo;

    /// <summary>
    /// Each coroutine but Muerto checks Dead first, so a dead face ignores later animation requests
    /// and keeps Muerte.
    /// </summary>
    public virtual IEnumerator Ataque()
    {
        if (Dead == false)
        {
            A = true;
            GetComponent<Renderer>().material.mainTexture = Ataque1;
            yield return new WaitForSeconds(0.4f);
            GetComponent<Renderer>().material.mainTexture = Ataque2;
            yield return new WaitForSeconds(0.6f);
            GetComponent<Renderer>().material.mainTexture = Ataque1;
            yield return new WaitForSeconds(1.2f);
            A = false;
        }
    }

    /// <summary>
    /// Sets Dead before anything else so the guards and Update's Muerte branch apply at once.
    /// Sangre is hidden here because Update stops toggling it once Dead.
    /// </summary>
    public virtual IEnumerator Muerto()
    {
        Dead = true;
        A = true;
        Sangre.SetActive(false);
        GetComponent<Renderer>().material.mainTexture = Muerte;
        yield return new WaitForSeconds(6);
        A = false;
    }

    public virtual IEnumerator Defensa()
    {
        if (Dead == false)
        {
            D = true;
            GetComponent<Renderer>().material.mainTexture = Defensa1;
            yield return new WaitForSeconds(0.4f);
            GetComponent<Renderer>().material.mainTexture = Defensa2;
            yield return new WaitForSeconds(0.6f);
            GetComponent<Renderer>().material.mainTexture = Defensa1;
            yield return new WaitForSeconds(1);
            D = false;
        }
    }

    public virtual IEnumerator Contento()
    {
        if (Dead == false)
        {
            C = true;
            GetComponent<Renderer>().material.mainTexture = Contento1;
            yield return new WaitForSeconds(0.4f);
            GetComponent<Renderer>().material.mainTexture = Contento2;
            yield return new WaitForSeconds(0.6f);
            GetComponent<Renderer>().material.mainTexture = Contento1;
            yield return new WaitForSeconds(1);
            C = false;
        }
    }

    public virtual IEnumerator Alegre()
    {
        if (Dead == false)
        {
            AL = true;
            GetComponent<Renderer>().material.mainTexture = Tocado1;
            yield return new WaitForSeconds(0.6f);
            GetComponent<Renderer>().material.mainTexture = Contento1;
            yield return new WaitForSeconds(0.6f);
            GetComponent<Renderer>().material.mainTexture = Contento2;
            yield return new WaitForSeconds(0.6f);
            GetComponent<Renderer>().material.mainTexture = Contento1;
            yield return new WaitForSeconds(1);
            AL = false;
        }
    }

    public virtual IEnumerator Tocado()
    {
        if (Dead == false)
        {
            C = true;
            GetComponent<Renderer>().material.mainTexture = Tocado1;
            yield return new WaitForSeconds(2);
            C = false;
        }
    }

    public virtual IEnumerator Enfadado()
    {
        if (Dead == false)
        {
            E = true;
            GetComponent<Renderer>().material.mainTexture = Enfadado1;
            yield return new WaitForSeconds(1);
            E = false;
        }
    }

    /// <summary>
    /// Same 0.26-second blink as the other face animator, but it tests this component's resultado
    /// and is skipped when Dead.
    /// </summary>
    public virtual IEnumerator Parpadeo()
    {
        if (Dead == false)
        {
            if (resultado <= 0.15f)
            {
                if (Menu == true)
                {
                    GetComponent<Renderer>().material.mainTexture = Parpadeo1;
                    yield return new WaitForSeconds(0.04f);
                    GetComponent<Renderer>().material.mainTexture = Parpadeo2;
                    yield return new WaitForSeconds(0.04f);
                    GetComponent<Renderer>().material.mainTexture = Parpadeo3;
                    yield return new WaitForSeconds(0.1f);
                    GetComponent<Renderer>().material.mainTexture = Parpadeo2;
                    yield return new WaitForSeconds(0.04f);
                    GetComponent<Renderer>().material.mainTexture = Parpadeo1;
                    yield return new WaitForSeconds(0.04f);
                    P = false;
                    counter = 0;
                }
                else
                {
                    GetComponent<Renderer>().material.mainTexture = ParpadeoHerido1;
                    yield return new WaitForSeconds(0.04f);
                    GetComponent<Renderer>().material.mainTexture = ParpadeoHerido2;
                    yield return new WaitForSeconds(0.04f);
                    GetComponent<Renderer>().material.mainTexture = ParpadeoHerido3;
                    yield return new WaitForSeconds(0.1f);
                    GetComponent<Renderer>().material.mainTexture = ParpadeoHerido2;
                    yield return new WaitForSeconds(0.04f);
                    GetComponent<Renderer>().material.mainTexture = ParpadeoHerido1;
                    yield return new WaitForSeconds(0.04f);
                    P = false;
                    counter = 0;
                }
            }
            else
            {
                GetComponent<Renderer>().material.mainTexture = Parpadeo1;
                yield return new WaitForSeconds(0.04f);
                GetComponent<Renderer>().material.mainTexture = Parpadeo2;
                yield return new WaitForSeconds(0.04f);
                GetComponent<Renderer>().material.mainTexture = Parpadeo3;
                yield return new WaitForSeconds(0.1f);
                GetComponent<Renderer>().material.mainTexture = Parpadeo2;
                yield return new WaitForSeconds(0.04f);
                GetComponent<Renderer>().material.mainTexture = Parpadeo1;
                yield return new WaitForSeconds(0.04f);
                P = false;
                counter = 0;
            }
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Reapplied every frame so nothing repaints over the death frame.
        if (Dead == true)
        {
            GetComponent<Renderer>().material.mainTexture = Muerte;
        }
        if (!Dead)
        {

            // Status 1 maps Player to vidauno/vidatotaluno and Enemigo to vidados/vidatotaldos.
            // Status 2 swaps the pairs. Any other value leaves resultado unchanged. The float cast
            // keeps the division fractional even if the counts are integers.
            if (PlayerPrefs.GetInt("Status") == 1)
            {
                if (Player == true)
                    resultado = (float)PlayerArena.vidauno / PlayerArena.vidatotaluno;
                if (Enemigo == true)
                    resultado = (float)PlayerArena.vidados / PlayerArena.vidatotaldos;
            }

            if (PlayerPrefs.GetInt("Status") == 2)
            {
                if (Player == true)
                    resultado = (float)PlayerArena.vidados / PlayerArena.vidatotaldos;
                if (Enemigo == true)
                    resultado = (float)PlayerArena.vidauno / PlayerArena.vidatotaluno;
            }

            counter2 += Time.deltaTime;

            // Only the Player-side face shows Sangre, and only once PlayerArena.turn is above 0.
            if (PlayerArena.turn > 0)
            {
                if (Player == true)
                {
                    if (resultado <= 0.15f)
                    {
                        Sangre.SetActive(true);
                    }
                    if (resultado > 0.15f)
                    {
                        Sangre.SetActive(false);
                    }
                }
            }
            // Without the Dormido key the idle cycle runs; with it, the else branch shows Tocado1.
            if (PlayerPrefs.HasKey("Dormido") == false)
            {
                // A running coroutine's flag freezes the idle cycle and its counter.
                if (A == true || C == true || D == true || P == true || E == true || (AL == true))
                {
                }
                else
                {


                    counter += Time.deltaTime;

                    // Unlike the non-arena face, there is no Defensa variant here; only health and
                    // Menu pick the frame.
                    if (counter < 1)
                    {
                        if (resultado <= 0.15f)
                        {
                            if (Menu == true)
                                GetComponent<Renderer>().material.mainTexture = Normal1;
                            else
                                GetComponent<Renderer>().material.mainTexture = Herido1;
                        }
                        else
                            GetComponent<Renderer>().material.mainTexture = Normal1;
                    }

                    if ((counter > 1) && (counter < 2))
                    {
                        if (resultado <= 0.15f)
                        {
                            if (Menu == true)
                                GetComponent<Renderer>().material.mainTexture = Normal2;
                            else
                                GetComponent<Renderer>().material.mainTexture = Herido2;
                        }
                        else
                            GetComponent<Renderer>().material.mainTexture = Normal2;
                    }


                    if ((counter > 2) && (counter < 3))
                    {
                        if (resultado <= 0.15f)
                        {
                            if (Menu == true)
                                GetComponent<Renderer>().material.mainTexture = Normal3;
                            else
                                GetComponent<Renderer>().material.mainTexture = Herido1;
                        }
                        else
                            GetComponent<Renderer>().material.mainTexture = Normal3;
                    }


                    if ((counter > 3) && (counter < 4))
                    {
                        if (resultado <= 0.15f)
                        {
                            if (Menu == true)
                                GetComponent<Renderer>().material.mainTexture = Normal4;
                            else
                                GetComponent<Renderer>().material.mainTexture = Herido2;
                        }
                        else
                            GetComponent<Renderer>().material.mainTexture = Normal4;
                    }

                    // Between 4 and 5 seconds a single blink starts. P blocks repeats until the
                    // coroutine clears it and zeroes counter.
                    if ((counter > 4) && (counter < 5))
                    {
                        StartCoroutine(Parpadeo());
                        P = true;
                    }
                }
            }
            else
            {
                // counter2 wraps every 2 seconds, and both halves of that cycle show Tocado1.
                if (counter2 < 1)
                {
                    GetComponent<Renderer>().material.mainTexture = Tocado1;
                }

                if ((counter2 > 1) && (counter2 < 2))
                {
                    GetComponent<Renderer>().material.mainTexture = Tocado1;
                }

                if ((counter2 > 2))
                {
                    counter2 = 0;
                }
            }
        }
    }
}
