/*
 * Resolves one attack turn of an online arena duel as a Unity coroutine. It rolls hit or miss,
 * works out damage against the opponent's defence and shield, packs the new state into a GET query
 * string, sends it with WWW, and reacts to the server's reply. PlayerPrefs "Status" (1 or 2) says
 * which side the local player is, and both sides share static PlayerArena fields for life, shield,
 * position, imbue and element. A normal attack and an imbued (elemental) attack follow the same
 * shape but differ in miss threshold, damage factors and what they reset on success. The caller
 * must start it with StartCoroutine, since it yields on the web request and on two-second pauses.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Player arena.
/// </summary>
public partial class PlayerArena : MonoBehaviour
{
    /// <summary>
    /// Timer skills.
    /// </summary>
    public virtual IEnumerator  timerSkills()
    {
        // Once the match is marked finished, the coroutine ends at once and sends no request.
        if (!this.Terminado)
        {
            // Normal attack path. This block does not change Imbuir, so the imbued block below
            // also runs only if something else sets Imbuir during the yields.
            if (!Imbuir)
            {
                //Elegimos un número aleatorio, simulando el acierto en el ataque
                prob = UnityEngine.Random.Range(1, 101) + (int)((float)(PlayerPrefs.GetInt("Level")) * 0.1f);
                // Random.Range with int bounds returns 1 to 100, and the level adds a tenth of
                // itself, truncated. Example: level 35 adds 3, so only rolls 1 to 7 land here, a
                // 7% miss chance. From level 100 on, the bonus is at least 10 and no roll can
                // miss.
                if (prob <= 10)
                {
                    //Gestionamos el error según el status
                    print("Ataque Fallido!!");
                    // Each message is prepended with a newline, so the TextoArena log reads newest
                    // first.
                    TextoArena.GetComponent<GUIText>().text = "Ataque Fallido!!" + "\n" + TextoArena.GetComponent<GUIText>().text;
                    // As side 1, the attacker fills the uno-side fields. turno goes to '2', its
                    // own imbue and the opponent's position go as '0', and both lives and shields
                    // go unchanged because a miss deals no damage. If Status is neither 1 nor 2,
                    // no branch rebuilds parseataque and the request uses its earlier value.
                    if (PlayerPrefs.GetInt("Status") == 1)
                    {
                        damage = 0;
                        // Positions 0 and 2 both send '1' and position 1 sends '2'. Any other
                        // value leaves parseataque2 as an earlier call set it.
                        if (PlayerArena.playerposuno == 0)
                        {
                            parseataque2 = "'" + 1 + "'";
                        }
                        if (PlayerArena.playerposuno == 1)
                        {
                            parseataque2 = "'" + 2 + "'";
                        }
                        if (PlayerArena.playerposuno == 2)
                        {
                            parseataque2 = "'" + 1 + "'";
                        }
                        parseataque3 = "'" + 2 + "'";
                        parseataque4 = "'" + 0 + "'";
                        // Every value is wrapped in single quotes before it enters the query
                        // string, so the server receives, for example, vidauno='80'.
                        parseataque5 = "'" + damage + "'";
                        parseataque6 = "'" + PlayerArena.vidaunomostrar + "'";
                        parseataque7 = "'" + PlayerArena.vidadosmostrar + "'";
                        parseataque8 = "'" + PlayerArena.escudouno + "'";
                        parseataque9 = "'" + PlayerArena.escudodos + "'";
                        parseataque10 = "'" + PlayerArena.imbdos + "'";
                        // The query names are fixed; the side-1 and side-2 branches differ only in
                        // which variable fills each slot. Only the password is URL-escaped; the
                        // other values are inserted as they are.
                        parseataque = UpdateAtaque + "?" + "playerposuno=" + parseataque2 + "&imbuno=" + parseataque4 + "&imbdos=" + parseataque10 + "&playerposdos=" + parseataque4 + "&vidauno=" + parseataque6 + "&vidados=" + parseataque7 + "&ataque=" + parseataque5 + "&turno=" + parseataque3 + "&escudouno=" + parseataque8 + "&escudodos=" + parseataque9 + "&id=" + PlayerPrefs.GetString("NombreID") + "&password=" + WWW.EscapeURL(PlayerPrefs.GetString("Password"));
                    }
                    // Mirror of the side-1 miss: turno goes to '1', the attacker's position fills
                    // playerposdos, and imbuno carries the opponent's imbue value.
                    if (PlayerPrefs.GetInt("Status") == 2)
                    {
                        damage = 0;
                        if (PlayerArena.playerposdos == 0)
                        {
                            parseataque2 = "'" + 1 + "'";
                        }
                        if (PlayerArena.playerposdos == 1)
                        {
                            parseataque2 = "'" + 2 + "'";
                        }
                        if (PlayerArena.playerposdos == 2)
                        {
                            parseataque2 = "'" + 1 + "'";
                        }
                        parseataque3 = "'" + 1 + "'";
                        parseataque4 = "'" + 0 + "'";
                        parseataque5 = "'" + damage + "'";
                        parseataque6 = "'" + PlayerArena.vidaunomostrar + "'";
                        parseataque7 = "'" + PlayerArena.vidadosmostrar + "'";
                        parseataque8 = "'" + PlayerArena.escudouno + "'";
                        parseataque9 = "'" + PlayerArena.escudodos + "'";
                        parseataque10 = "'" + PlayerArena.imbuno + "'";
                        // Here playerposuno and imbdos get '0', the reverse of the side-1 URL, so
                        // each side only ever writes its own position.
                        parseataque = UpdateAtaque + "?" + "playerposuno=" + parseataque4 + "&imbuno=" + parseataque10 + "&imbdos=" + parseataque4 + "&playerposdos=" + parseataque2 + "&vidauno=" + parseataque6 + "&vidados=" + parseataque7 + "&ataque=" + parseataque5 + "&turno=" + parseataque3 + "&escudouno=" + parseataque8 + "&escudodos=" + parseataque9 + "&id=" + PlayerPrefs.GetString("NombreID") + "&password=" + WWW.EscapeURL(PlayerPrefs.GetString("Password"));
                    }
                }
                // Exactly one of the miss and hit branches runs, because they split prob at 10.
                if (prob > 10)
                {
                    print("Ataque Exitoso!!");
                    TextoArena.GetComponent<GUIText>().text = "Ataque Exitoso!!" + "\n" + TextoArena.GetComponent<GUIText>().text;
                    // Base damage is the Ataque2 stat times a random float factor in [1.5, 2.0].
                    // Example: Ataque2 20 with a factor of 1.8 gives 36.
                    damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(1.5f, 2.0f);
                    print("Daño : " + damage);
                    TextoArena.GetComponent<GUIText>().text = "Daño : " + damage + "\n" + TextoArena.GetComponent<GUIText>().text;
                    // Side 1 hits side 2, so the opponent's defence defensados and shield
                    // escudodos apply.
                    if (PlayerPrefs.GetInt("Status") == 1)
                    {
                        // Damage is multiplied by the opponent's defence divided by 100.
                        // Continuing the example, if that quotient is 0.5, the 36 becomes 18.
                        damage = damage * (defensados / 100);
                        print("DefensaEnemigo : " + (defensados / 100));
                        TextoArena.GetComponent<GUIText>().text = "DefensaEnemigo : " + (defensados / 100) + "\n" + TextoArena.GetComponent<GUIText>().text;
                        print("Daño - defensa : " + damage);
                        TextoArena.GetComponent<GUIText>().text = "Daño - defensa : " + damage + "\n" + TextoArena.GetComponent<GUIText>().text;
                        // An opposing shield above zero halves the damage once (18 becomes 9), and
                        // the URL below then sends that shield as '0'.
                        if (PlayerArena.escudodos > 0)
                        {
                            damage = damage / 2;
                            print("Daño - Escudo : " + damage);
                            TextoArena.GetComponent<GUIText>().text = "Daño - Escudo : " + damage + "\n" + TextoArena.GetComponent<GUIText>().text;
                        }
                        if (PlayerArena.playerposuno == 0)
                        {
                            parseataque2 = "'" + 1 + "'";
                        }
                        if (PlayerArena.playerposuno == 1)
                        {
                            parseataque2 = "'" + 2 + "'";
                        }
                        if (PlayerArena.playerposuno == 2)
                        {
                            parseataque2 = "'" + 1 + "'";
                        }
                        // The cast truncates toward zero, so 9.7 becomes 9.
                        damage2 = (int)(damage);
                        print("Daño Total : " + damage2);
                        TextoArena.GetComponent<GUIText>().text = "Daño Total : " + damage2 + "\n" + TextoArena.GetComponent<GUIText>().text;
                        parseataque3 = "'" + 2 + "'";
                        parseataque4 = "'" + 0 + "'";
                        // ataque carries the integer damage. Right after this, damage2 is reused
                        // to hold the opponent's new life.
                        parseataque5 = "'" + damage2 + "'";
                        parseataque6 = "'" + PlayerArena.vidaunomostrar + "'";
                        // Example: opponent life 50 minus 9 sends vidados='41'. The result is sent
                        // as computed, even when it drops below zero.
                        damage2 = PlayerArena.vidadosmostrar - damage2;
                        parseataque7 = "'" + damage2 + "'";
                        parseataque8 = "'" + PlayerArena.escudouno + "'";
                        // The opponent's shield is sent as '0' after any hit, whether or not it
                        // was above zero.
                        parseataque9 = "'" + 0 + "'";
                        parseataque10 = "'" + PlayerArena.imbdos + "'";
                        parseataque = UpdateAtaque + "?" + "playerposuno=" + parseataque2 + "&imbuno=" + parseataque4 + "&imbdos=" + parseataque10 + "&playerposdos=" + parseataque4 + "&vidauno=" + parseataque6 + "&vidados=" + parseataque7 + "&ataque=" + parseataque5 + "&turno=" + parseataque3 + "&escudouno=" + parseataque8 + "&escudodos=" + parseataque9 + "&id=" + PlayerPrefs.GetString("NombreID") + "&password=" + WWW.EscapeURL(PlayerPrefs.GetString("Password"));
                    }
                    // Side 2 hits side 1, using defensauno and escudouno. Unlike side 1, it writes
                    // the defence and shield steps only to the GUIText, not to the console.
                    if (PlayerPrefs.GetInt("Status") == 2)
                    {
                        damage = damage * (defensauno / 100);
                        TextoArena.GetComponent<GUIText>().text = "DefensaEnemigo : " + (defensauno / 100) + "\n" + TextoArena.GetComponent<GUIText>().text;
                        TextoArena.GetComponent<GUIText>().text = "Daño - defensa : " + damage + "\n" + TextoArena.GetComponent<GUIText>().text;
                        // Same halving as for side 1; escudouno is then sent as '0' through
                        // parseataque9.
                        if (PlayerArena.escudouno > 0)
                        {
                            damage = damage / 2;
                            TextoArena.GetComponent<GUIText>().text = "Daño - Escudo : " + damage + "\n" + TextoArena.GetComponent<GUIText>().text;
                        }
                        if (PlayerArena.playerposdos == 0)
                        {
                            parseataque2 = "'" + 1 + "'";
                        }
                        if (PlayerArena.playerposdos == 1)
                        {
                            parseataque2 = "'" + 2 + "'";
                        }
                        if (PlayerArena.playerposdos == 2)
                        {
                            parseataque2 = "'" + 1 + "'";
                        }
                        // Truncated as on side 1, and the integer goes into ataque.
                        damage2 = (int)(damage);
                        print("Daño Total : " + damage2);
                        TextoArena.GetComponent<GUIText>().text = "Daño Total : " + damage2 + "\n" + TextoArena.GetComponent<GUIText>().text;
                        parseataque3 = "'" + 1 + "'";
                        parseataque4 = "'" + 0 + "'";
                        parseataque5 = "'" + damage2 + "'";
                        // parseataque6 holds the attacker's own life (vidadosmostrar) and
                        // parseataque7 the opponent's reduced life. The URL swaps them into
                        // vidados and vidauno so each lands under its own side's name.
                        parseataque6 = "'" + PlayerArena.vidadosmostrar + "'";
                        damage2 = (PlayerArena.vidaunomostrar - damage2);
                        parseataque7 = "'" + damage2 + "'";
                        parseataque8 = "'" + PlayerArena.escudodos + "'";
                        parseataque9 = "'" + 0 + "'";
                        parseataque10 = "'" + PlayerArena.imbuno + "'";
                        // The shield slots are swapped as well: escudouno receives '0' and
                        // escudodos keeps the attacker's own shield.
                        parseataque = UpdateAtaque + "?" + "playerposuno=" + parseataque4 + "&imbuno=" + parseataque10 + "&imbdos=" + parseataque4 + "&playerposdos=" + parseataque2 + "&vidauno=" + parseataque7 + "&vidados=" + parseataque6 + "&ataque=" + parseataque5 + "&turno=" + parseataque3 + "&escudouno=" + parseataque9 + "&escudodos=" + parseataque8 + "&id=" + PlayerPrefs.GetString("NombreID") + "&password=" + WWW.EscapeURL(PlayerPrefs.GetString("Password"));
                    }
                }
                //Enviamos y gestionamos el parámetro parseataque con el resultado del ataque del player
                resultadoAtaque = new WWW(parseataque);
                // The coroutine resumes when the request finishes, whether it succeeded or failed.
                yield return resultadoAtaque;
                // The raw reply is stored in PlayerPrefs under FormularioAtaque and read back into
                // parseataque, which from here on holds the reply instead of the URL.
                PlayerPrefs.SetString("FormularioAtaque", resultadoAtaque.text);
                parseataque = PlayerPrefs.GetString("FormularioAtaque");
                print(parseataque);
                TextoArena.GetComponent<GUIText>().text = parseataque + "\n" + TextoArena.GetComponent<GUIText>().text;
                // Replies of five or more characters are cut to their first four, so any reply
                // starting with "Corr" matches below. A reply of exactly four characters is kept
                // whole, and shorter ones can never match.
                if (parseataque.Length >= 5)
                {
                    parseataque = parseataque.Substring(0, 4);
                }
                // The transport error is checked only after the reply has been logged. On error
                // the skill panel is hidden, the coroutine waits two seconds and sets counterAtq
                // to 1.
                if (!String.IsNullOrEmpty(resultadoAtaque.error))
                {
                    print("Ataque error");
                    TextoArena.GetComponent<GUIText>().text = "Ataque error" + "\n" + TextoArena.GetComponent<GUIText>().text;
                    Skills.SetActive(false);
                    yield return new WaitForSeconds(2);
                    counterAtq = 1;
                }
                else
                {
                    // An accepted normal attack clears Cronometro, adds one to Carga and hides the
                    // skills, with no wait afterwards.
                    if (parseataque == "Corr")
                    {
                        Cronometro = false;
                        print("Ataque correcto");
                        TextoArena.GetComponent<GUIText>().text = "Ataque correcto" + "\n" + TextoArena.GetComponent<GUIText>().text;
                        Carga++;
                        Skills.SetActive(false);
                    }
                    
                    // Any other reply, including an empty one, counts as rejected and takes the
                    // same two-second path as a transport error.
                    if (parseataque != "Corr")
                    {
                        Skills.SetActive(false);
                        print("Ataque no correcto");
                        TextoArena.GetComponent<GUIText>().text = "Ataque no correcto" + "\n" + TextoArena.GetComponent<GUIText>().text;
                        yield return new WaitForSeconds(2);
                        counterAtq = 1;
                    }
                }
            }
            // Imbued attack path: the same steps as above, with a lower miss threshold and
            // element-based damage.
            if (Imbuir == true)
            {
                //Elegimos un número aleatorio, simulando el acierto en el ataque
                prob = UnityEngine.Random.Range(1, 101) + (int)((float)(PlayerPrefs.GetInt("Level")) * 0.1f);
                // Misses only at 5 or less. With level 35 adding 3, only rolls 1 and 2 miss, a 2%
                // chance, and from level 50 on no roll misses.
                if (prob <= 5)
                {
                    //Gestionamos el error según el status
                    print("Ataque Fallido!!");
                    TextoArena.GetComponent<GUIText>().text = "Ataque Fallido!!" + "\n" + TextoArena.GetComponent<GUIText>().text;
                    if (PlayerPrefs.GetInt("Status") == 1)
                    {
                        damage = 0;
                        // On an imbued attack, the position field carries Elemento + 6 instead of
                        // 1 or 2, which gives 7 to 10 for Elemento 1 to 4.
                        parseataque0 = PlayerArena.Elemento + 6;
                        parseataque2 = "'" + parseataque0 + "'";
                        parseataque3 = "'" + 2 + "'";
                        parseataque4 = "'" + 0 + "'";
                        parseataque5 = "'" + damage + "'";
                        parseataque6 = "'" + PlayerArena.vidaunomostrar + "'";
                        parseataque7 = "'" + PlayerArena.vidadosmostrar + "'";
                        parseataque8 = "'" + PlayerArena.escudouno + "'";
                        parseataque9 = "'" + PlayerArena.escudodos + "'";
                        parseataque10 = "'" + PlayerArena.imbdos + "'";
                        // Parameters appear in a different order than in the normal URL, which a
                        // query string does not depend on.
                        parseataque = UpdateAtaque + "?" + "playerposuno=" + parseataque2 + "&playerposdos=" + parseataque4 + "&imbuno=" + parseataque4 + "&imbdos=" + parseataque10 + "&vidauno=" + parseataque6 + "&vidados=" + parseataque7 + "&ataque=" + parseataque5 + "&turno=" + parseataque3 + "&escudouno=" + parseataque8 + "&escudodos=" + parseataque9 + "&id=" + PlayerPrefs.GetString("NombreID") + "&password=" + WWW.EscapeURL(PlayerPrefs.GetString("Password"));
                    }
                    if (PlayerPrefs.GetInt("Status") == 2)
                    {
                        damage = 0;
                        parseataque0 = PlayerArena.Elemento + 6;
                        parseataque2 = "'" + parseataque0 + "'";
                        parseataque3 = "'" + 1 + "'";
                        parseataque4 = "'" + 0 + "'";
                        parseataque5 = "'" + damage + "'";
                        parseataque6 = "'" + PlayerArena.vidaunomostrar + "'";
                        parseataque7 = "'" + PlayerArena.vidadosmostrar + "'";
                        parseataque8 = "'" + PlayerArena.escudouno + "'";
                        parseataque9 = "'" + PlayerArena.escudodos + "'";
                        parseataque10 = "'" + PlayerArena.imbuno + "'";
                        // The side-2 form puts the encoded element under playerposdos and the
                        // opponent's imbue under imbuno.
                        parseataque = UpdateAtaque + "?" + "playerposuno=" + parseataque4 + "&playerposdos=" + parseataque2 + "&imbuno=" + parseataque10 + "&imbdos=" + parseataque4 + "&vidauno=" + parseataque6 + "&vidados=" + parseataque7 + "&ataque=" + parseataque5 + "&turno=" + parseataque3 + "&escudouno=" + parseataque8 + "&escudodos=" + parseataque9 + "&id=" + PlayerPrefs.GetString("NombreID") + "&password=" + WWW.EscapeURL(PlayerPrefs.GetString("Password"));
                    }
                }
                // A hit builds damage from an element table instead of the flat 1.5 to 2.0 factor.
                if (prob > 5)
                {
                    // For side 1, the factor depends on the opponent's element elementodos and the
                    // attacker's own Elemento.
                    if (PlayerPrefs.GetInt("Status") == 1)
                    {
                        // An opponent with element 0 takes a factor of 3 to 6, whatever Elemento
                        // is.
                        if (PlayerArena.elementodos == 0)
                        {
                            damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(3.0f, 6.0f);
                        }
                        // For elements 1 to 4 the table is cyclic. The same element gives a
                        // negative factor of -2 to -1.5. Elemento one step after the opponent's (4
                        // wraps to 1) gives 5 to 6, two steps gives 2.5 to 3, and three steps
                        // gives 1.5 to 2. Example: against element 1, Elemento 2 gives 5 to 6.
                        if (PlayerArena.elementodos == 1)
                        {
                            if (PlayerArena.Elemento == 1)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(-2.0f, -1.5f);
                            }
                            if (PlayerArena.Elemento == 2)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(5.0f, 6.0f);
                            }
                            if (PlayerArena.Elemento == 3)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(2.5f, 3.0f);
                            }
                            if (PlayerArena.Elemento == 4)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(1.5f, 2.0f);
                            }
                        }
                        // Same pattern shifted by one: against element 2, Elemento 3 is the strong
                        // match and Elemento 1 the weak one.
                        if (PlayerArena.elementodos == 2)
                        {
                            if (PlayerArena.Elemento == 1)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(1.5f, 2.0f);
                            }
                            if (PlayerArena.Elemento == 2)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(-2.0f, -1.5f);
                            }
                            if (PlayerArena.Elemento == 3)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(5.0f, 6.0f);
                            }
                            if (PlayerArena.Elemento == 4)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(2.5f, 3.0f);
                            }
                        }
                        // Against element 3, Elemento 4 gives the strongest factor and Elemento 2
                        // the weakest positive one.
                        if (PlayerArena.elementodos == 3)
                        {
                            if (PlayerArena.Elemento == 1)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(2.5f, 3.0f);
                            }
                            if (PlayerArena.Elemento == 2)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(1.5f, 2.0f);
                            }
                            if (PlayerArena.Elemento == 3)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(-2.0f, -1.5f);
                            }
                            if (PlayerArena.Elemento == 4)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(5.0f, 6.0f);
                            }
                        }
                        // Against element 4 the cycle wraps, so Elemento 1 gives 5 to 6.
                        if (PlayerArena.elementodos == 4)
                        {
                            if (PlayerArena.Elemento == 1)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(5.0f, 6.0f);
                            }
                            if (PlayerArena.Elemento == 2)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(2.5f, 3.0f);
                            }
                            if (PlayerArena.Elemento == 3)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(1.5f, 2.0f);
                            }
                            if (PlayerArena.Elemento == 4)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(-2.0f, -1.5f);
                            }
                        }
                        // If no table cell matched, damage keeps its value from an earlier
                        // computation. Defence scaling then works as in the normal path, and a
                        // negative factor stays negative through defence and shield.
                        damage = damage * (defensados / 100);
                        print("DefensaEnemigo : " + (defensados / 100));
                        TextoArena.GetComponent<GUIText>().text = "DefensaEnemigo : " + (defensados / 100) + "\n" + TextoArena.GetComponent<GUIText>().text;
                        print("Daño - defensa : " + damage);
                        TextoArena.GetComponent<GUIText>().text = "Daño - defensa : " + damage + "\n" + TextoArena.GetComponent<GUIText>().text;
                        // The shield halves the magnitude in either direction, so -20 becomes -10.
                        if (PlayerArena.escudodos > 0)
                        {
                            damage = damage / 2;
                            print("Daño - Escudo : " + damage);
                            TextoArena.GetComponent<GUIText>().text = "Daño - Escudo : " + damage + "\n" + TextoArena.GetComponent<GUIText>().text;
                        }
                        // Encodes the attacker's element into the position field, as on a miss.
                        parseataque0 = PlayerArena.Elemento + 6;
                        parseataque2 = "'" + parseataque0 + "'";
                        damage2 = (int)(damage);
                        // Negative damage raises the opponent's life, so it is capped at the
                        // maximum life vidatotaldos.
                        if (damage2 < 0)
                        {
                            // comparacion is how far the raised life would exceed the maximum.
                            // Example: life 80, maximum 100 and damage2 -30 give 80 + 30 - 100 =
                            // 10 > 0, so life is set to 100. With damage2 -10 it gives -10, and
                            // life becomes 90.
                            comparacion = (PlayerArena.vidadosmostrar) - damage2 - PlayerArena.vidatotaldos;
                            if (comparacion > 0)
                            {
                                damage2 = PlayerArena.vidatotaldos;
                            }
                            if (comparacion <= 0)
                            {
                                damage2 = PlayerArena.vidadosmostrar - damage2;
                            }
                        }
                        else
                        {
                            // Zero or positive damage is subtracted as in the normal path, with no
                            // lower bound.
                            damage2 = PlayerArena.vidadosmostrar - damage2;
                        }
                        print("Daño Total : " + damage2);
                        TextoArena.GetComponent<GUIText>().text = "Daño Total : " + damage2 + "\n" + TextoArena.GetComponent<GUIText>().text;
                        parseataque3 = "'" + 2 + "'";
                        parseataque4 = "'" + 0 + "'";
                        // ataque here is filled from damage, the value before truncation, so it
                        // can carry a fraction or a negative sign.
                        parseataque5 = "'" + damage + "'";
                        parseataque6 = "'" + PlayerArena.vidaunomostrar + "'";
                        parseataque7 = "'" + damage2 + "'";
                        parseataque8 = "'" + PlayerArena.escudouno + "'";
                        // The opponent's shield is sent as '0' after a hit, as in the normal path.
                        parseataque9 = "'" + 0 + "'";
                        parseataque10 = "'" + PlayerArena.imbdos + "'";
                        parseataque = UpdateAtaque + "?" + "playerposuno=" + parseataque2 + "&playerposdos=" + parseataque4 + "&imbuno=" + parseataque4 + "&imbdos=" + parseataque10 + "&vidauno=" + parseataque6 + "&vidados=" + parseataque7 + "&ataque=" + parseataque5 + "&turno=" + parseataque3 + "&escudouno=" + parseataque8 + "&escudodos=" + parseataque9 + "&id=" + PlayerPrefs.GetString("NombreID") + "&password=" + WWW.EscapeURL(PlayerPrefs.GetString("Password"));
                    }
                    // Side 2 mirrors side 1, with elementouno, defensauno, escudouno and
                    // vidatotaluno in place of the dos-side fields.
                    if (PlayerPrefs.GetInt("Status") == 2)
                    {
                        // An opponent with element 0 again takes a flat 3 to 6 factor.
                        if (PlayerArena.elementouno == 0)
                        {
                            damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(3.0f, 6.0f);
                        }
                        // Same cyclic table as for side 1, keyed on the opponent's elementouno.
                        if (PlayerArena.elementouno == 1)
                        {
                            if (PlayerArena.Elemento == 1)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(-2.0f, -1.5f);
                            }
                            if (PlayerArena.Elemento == 2)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(5.0f, 6.0f);
                            }
                            if (PlayerArena.Elemento == 3)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(2.5f, 3.0f);
                            }
                            if (PlayerArena.Elemento == 4)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(1.5f, 2.0f);
                            }
                        }
                        if (PlayerArena.elementouno == 2)
                        {
                            if (PlayerArena.Elemento == 1)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(1.5f, 2.0f);
                            }
                            if (PlayerArena.Elemento == 2)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(-2.0f, -1.5f);
                            }
                            if (PlayerArena.Elemento == 3)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(5.0f, 6.0f);
                            }
                            if (PlayerArena.Elemento == 4)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(2.5f, 3.0f);
                            }
                        }
                        if (PlayerArena.elementouno == 3)
                        {
                            if (PlayerArena.Elemento == 1)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(2.5f, 3.0f);
                            }
                            if (PlayerArena.Elemento == 2)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(1.5f, 2.0f);
                            }
                            if (PlayerArena.Elemento == 3)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(-2.0f, -1.5f);
                            }
                            if (PlayerArena.Elemento == 4)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(5.0f, 6.0f);
                            }
                        }
                        if (PlayerArena.elementouno == 4)
                        {
                            if (PlayerArena.Elemento == 1)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(5.0f, 6.0f);
                            }
                            if (PlayerArena.Elemento == 2)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(2.5f, 3.0f);
                            }
                            if (PlayerArena.Elemento == 3)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(1.5f, 2.0f);
                            }
                            if (PlayerArena.Elemento == 4)
                            {
                                damage = PlayerPrefs.GetInt("Ataque2") * UnityEngine.Random.Range(-2.0f, -1.5f);
                            }
                        }
                        // Defence and the shield check use side 1's values, because side 1 is the
                        // target.
                        damage = damage * (defensauno / 100);
                        TextoArena.GetComponent<GUIText>().text = "DefensaEnemigo : " + (defensauno / 100) + "\n" + TextoArena.GetComponent<GUIText>().text;
                        TextoArena.GetComponent<GUIText>().text = "Daño - defensa : " + damage + "\n" + TextoArena.GetComponent<GUIText>().text;
                        if (PlayerArena.escudouno > 0)
                        {
                            damage = damage / 2;
                            TextoArena.GetComponent<GUIText>().text = "Daño - Escudo : " + damage + "\n" + TextoArena.GetComponent<GUIText>().text;
                        }
                        parseataque0 = PlayerArena.Elemento + 6;
                        parseataque2 = "'" + parseataque0 + "'";
                        damage2 = (int)(damage);
                        // Negative damage raises side 1's life, capped at vidatotaluno by the same
                        // comparison as above.
                        if (damage2 < 0)
                        {
                            // Example: life 95, maximum 100 and damage2 -8 give 95 + 8 - 100 = 3 >
                            // 0, so life is set to 100.
                            comparacion = (PlayerArena.vidaunomostrar) - damage2 - PlayerArena.vidatotaluno;
                            if (comparacion > 0)
                            {
                                damage2 = PlayerArena.vidatotaluno;
                            }
                            if (comparacion <= 0)
                            {
                                damage2 = PlayerArena.vidaunomostrar - damage2;
                            }
                        }
                        else
                        {
                            // Positive damage lowers side 1's life without a lower bound.
                            damage2 = PlayerArena.vidaunomostrar - damage2;
                        }
                        print("Daño Total : " + damage2);
                        TextoArena.GetComponent<GUIText>().text = "Daño Total : " + damage2 + "\n" + TextoArena.GetComponent<GUIText>().text;
                        parseataque3 = "'" + 1 + "'";
                        parseataque4 = "'" + 0 + "'";
                        // As on side 1's imbued hit, ataque is filled from damage before
                        // truncation.
                        parseataque5 = "'" + damage + "'";
                        parseataque6 = "'" + PlayerArena.vidadosmostrar + "'";
                        parseataque7 = "'" + damage2 + "'";
                        parseataque8 = "'" + PlayerArena.escudodos + "'";
                        parseataque9 = "'" + 0 + "'";
                        parseataque10 = "'" + PlayerArena.imbuno + "'";
                        // Life and shield slots are swapped as in the normal side-2 URL: vidauno
                        // gets the opponent's new life and escudouno gets '0'.
                        parseataque = UpdateAtaque + "?" + "playerposuno=" + parseataque4 + "&playerposdos=" + parseataque2 + "&imbuno=" + parseataque10 + "&imbdos=" + parseataque4 + "&vidauno=" + parseataque7 + "&vidados=" + parseataque6 + "&ataque=" + parseataque5 + "&turno=" + parseataque3 + "&escudouno=" + parseataque9 + "&escudodos=" + parseataque8 + "&id=" + PlayerPrefs.GetString("NombreID") + "&password=" + WWW.EscapeURL(PlayerPrefs.GetString("Password"));
                    }
                }
                //Enviamos y gestionamos el parámetro parseataque con el resultado del ataque del player
                resultadoAtaque = new WWW(parseataque);
                // The coroutine waits for the imbued request before reading the reply.
                yield return resultadoAtaque;
                PlayerPrefs.SetString("FormularioAtaque", resultadoAtaque.text);
                parseataque = PlayerPrefs.GetString("FormularioAtaque");
                print(parseataque);
                TextoArena.GetComponent<GUIText>().text = parseataque + "\n" + TextoArena.GetComponent<GUIText>().text;
                // Same four-character trim as above, so the "Corr" check works the same way for
                // both paths.
                if (parseataque.Length >= 5)
                {
                    parseataque = parseataque.Substring(0, 4);
                }
                // A transport error hides the skills, waits two seconds and sets counterAtq to 1,
                // leaving Imbuir and Carga unchanged.
                if (!String.IsNullOrEmpty(resultadoAtaque.error))
                {
                    print("Ataque error");
                    TextoArena.GetComponent<GUIText>().text = "Ataque error" + "\n" + TextoArena.GetComponent<GUIText>().text;
                    Skills.SetActive(false);
                    yield return new WaitForSeconds(2);
                    counterAtq = 1;
                }
                else
                {
                    // An accepted imbued attack clears Imbuir and resets the static Carga to 0,
                    // where the normal path adds one to it.
                    if (parseataque == "Corr")
                    {
                        Cronometro = false;
                        print("Ataque correcto");
                        TextoArena.GetComponent<GUIText>().text = "Ataque correcto" + "\n" + TextoArena.GetComponent<GUIText>().text;
                        Imbuir = false;
                        PlayerArena.Carga = 0;
                        Skills.SetActive(false);
                    }
                    
                    // A rejected reply hides the skills, waits two seconds and sets counterAtq to
                    // 1, so Imbuir stays set.
                    if (parseataque != "Corr")
                    {
                        Skills.SetActive(false);
                        print("Ataque no correcto");
                        TextoArena.GetComponent<GUIText>().text = "Ataque no correcto" + "\n" + TextoArena.GetComponent<GUIText>().text;
                        yield return new WaitForSeconds(2);
                        counterAtq = 1;
                    }
                }
            }
        }
    }

}
