using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ColorPlayer : MonoBehaviour
{
    public int numero;

    ////COLOR PLAYER
    public virtual void Start()
    {
        if (PlayerPrefs.HasKey("GameOver"))
        {
            numero = Random.Range(0, 3);
            float a = 0.5f* numero;
            Color b = GetComponent<Renderer>().material.color;
            b.r = a;
            GetComponent<Renderer>().material.color = b;

            numero = Random.Range(0, 3);
            float g = 0.5f * numero;
            Color i = GetComponent<Renderer>().material.color;
            i.g = g;
            GetComponent<Renderer>().material.color = i;

            numero = Random.Range(0, 3);
            float n = 0.5f * numero;
            Color r = GetComponent<Renderer>().material.color;
            r.b = n;
            GetComponent<Renderer>().material.color = r;

            if (GetComponent<Renderer>().material.color.r == 1)
                if (GetComponent<Renderer>().material.color.g == 1)
                    if (GetComponent<Renderer>().material.color.b == 1)
                    {                           
                        numero = Random.Range(0, 3);
                        float s = 0.5f* numero;
                        Color x = GetComponent<Renderer>().material.color;
                        x.r = s;
                        GetComponent<Renderer>().material.color = x;
                        
                        numero = Random.Range(0, 3);
                        float y = 0.5f* numero;
                        Color z = GetComponent<Renderer>().material.color;
                        z.g = y;
                        GetComponent<Renderer>().material.color = z;
                        
                        numero = Random.Range(0, 3);
                        float asI = 0.5f* numero;
                        Color by = GetComponent<Renderer>().material.color;
                        by.b = asI;
                        GetComponent<Renderer>().material.color = by;
                    }

            if (GetComponent<Renderer>().material.color.r == 0)
                if (GetComponent<Renderer>().material.color.g == 0)
                    if (GetComponent<Renderer>().material.color.b == 0)
                    {                           
                        numero = Random.Range(0, 3);
                        float doS = 0.5f* numero;
                        Color If = GetComponent<Renderer>().material.color;
                        If.r = doS;
                        GetComponent<Renderer>().material.color = If;
                        
                        numero = Random.Range(0, 3);
                        float inN = 0.5f* numero;
                        Color IS = GetComponent<Renderer>().material.color;
                        IS.g = inN;
                        GetComponent<Renderer>().material.color = IS;
                        
                        numero = Random.Range(0, 3);
                        float na = 0.5f* numero;
                        Color nc = GetComponent<Renderer>().material.color;
                        nc.b = na;
                        GetComponent<Renderer>().material.color = nc;
                    }

            PlayerPrefs.SetFloat("ColorR", GetComponent<Renderer>().material.color.r);
            PlayerPrefs.SetFloat("ColorG", GetComponent<Renderer>().material.color.g);
            PlayerPrefs.SetFloat("ColorB", GetComponent<Renderer>().material.color.b);
            PlayerPrefs.SetInt("ColorPlayer", 0);
        }
        
        if (!PlayerPrefs.HasKey("GameOver"))
        {
            if (PlayerPrefs.HasKey("ColorPlayer"))
            {
                float ok = PlayerPrefs.GetFloat("ColorR");
                Color on = GetComponent<Renderer>().material.color;
                on.r = ok;
                GetComponent<Renderer>().material.color = on;
                
                float or = PlayerPrefs.GetFloat("ColorG");
                Color xx = GetComponent<Renderer>().material.color;
                xx.g = or;
                GetComponent<Renderer>().material.color = xx;
                
                float yy = PlayerPrefs.GetFloat("ColorB");
                Color zq = GetComponent<Renderer>().material.color;
                zq.b = yy;
                GetComponent<Renderer>().material.color = zq;
            }
            
            if (!PlayerPrefs.HasKey("ColorPlayer"))
            {
                numero = Random.Range(0, 3);
                float zr = 0.5f* numero;
                Color zs = GetComponent<Renderer>().material.color;
                zs.r = zr;
                GetComponent<Renderer>().material.color = zs;
                
                numero = Random.Range(0, 3);
                float zt = 0.5f* numero;
                Color zu = GetComponent<Renderer>().material.color;
                zu.g = zt;
                GetComponent<Renderer>().material.color = zu;
                
                numero = Random.Range(0, 3);
                float zv = 0.5f* numero;
                Color zw = GetComponent<Renderer>().material.color;
                zw.b = zv;
                GetComponent<Renderer>().material.color = zw;

                if (GetComponent<Renderer>().material.color.r == 1)
                    if (GetComponent<Renderer>().material.color.g == 1)
                        if (GetComponent<Renderer>().material.color.b == 1)
                        {                           
                            numero = Random.Range(0, 3);
                            float zx = 0.5f* numero;
                            Color zy = GetComponent<Renderer>().material.color;
                            zy.r = zx;
                            GetComponent<Renderer>().material.color = zy;
                            
                            numero = Random.Range(0, 3);
                            float zz = 0.5f* numero;
                            Color aaa = GetComponent<Renderer>().material.color;
                            aaa.g = zz;
                            GetComponent<Renderer>().material.color = aaa;
                            
                            numero = Random.Range(0, 3);
                            float aab = 0.5f* numero;
                            Color aac = GetComponent<Renderer>().material.color;
                            aac.b = aab;
                            GetComponent<Renderer>().material.color = aac;
                        }

                if (GetComponent<Renderer>().material.color.r == 0)
                    if (GetComponent<Renderer>().material.color.g == 0)
                        if (GetComponent<Renderer>().material.color.b == 0)
                        {                           
                            numero = Random.Range(0, 3);
                            float aad = 0.5f* numero;
                            Color aae = GetComponent<Renderer>().material.color;
                            aae.r = aad;
                            GetComponent<Renderer>().material.color = aae;
                            
                            numero = Random.Range(0, 3);
                            float aaf = 0.5f* numero;
                            Color aag = GetComponent<Renderer>().material.color;
                            aag.g = aaf;
                            GetComponent<Renderer>().material.color = aag;
                            
                            numero = Random.Range(0, 3);
                            float aah = 0.5f* numero;
                            Color aai = GetComponent<Renderer>().material.color;
                            aai.b = aah;
                            GetComponent<Renderer>().material.color = aai;
                        }
                
                PlayerPrefs.SetFloat("ColorR", GetComponent<Renderer>().material.color.r);
                PlayerPrefs.SetFloat("ColorG", GetComponent<Renderer>().material.color.g);
                PlayerPrefs.SetFloat("ColorB", GetComponent<Renderer>().material.color.b);
                PlayerPrefs.SetInt("ColorPlayer", 0);
            }
        }
    }
}
