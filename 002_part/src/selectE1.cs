/*
 * Toggles a clickable object's border and records the object as a chosen option in shared state on
 * Ejercicio1.E1, using whichever of its flags a to g is set. A click either shows the border and
 * stores the object, or hides the border and clears the stored reference. For a, b and d there is
 * one slot, and every other tagged border is hidden. For c, e, f and g the object fills the first
 * empty array slot, and its border is switched back off when none is free.
 */
using UnityEngine;

public class selectE1 : MonoBehaviour {
    public GameObject borde;
    /// <summary>
    /// When false, clicks do nothing at all.
    /// </summary>
    public bool active = true;

	void OnMouseDown () 
    {
        if (active) 
        {
            // The border's visibility is the selection state; activeInHierarchy is also false
            // while a parent is inactive, which then counts as unselected.
            if (!borde.activeInHierarchy)
            {
                borde.SetActive(true);
                addOP();
            }

            else
            {
                borde.SetActive(false);
                removeOP();
            }
        }
	}
	
    void addOP()
    {
        // Flags are tested in order a to g and only the first true one is used, so one category is
        // updated per click.
        if (Ejercicio1.E1.a)
        {
            Ejercicio1.E1.optionA = gameObject;
            desAll();
        }


        else if (Ejercicio1.E1.b)
        {
            Ejercicio1.E1.optionB = gameObject;
            desAll();
        }


        else if (Ejercicio1.E1.c)
        {
            // Fills the lowest null slot: with [X, null, Y] this object goes into index 1; with
            // all three filled it stays unrecorded and its border is hidden again.
            if (!Ejercicio1.E1.optionC[0])
            {
                Ejercicio1.E1.optionC[0] = gameObject;
            }

            else if (!Ejercicio1.E1.optionC[1])
            {
                Ejercicio1.E1.optionC[1] = gameObject;
            }

            else if (!Ejercicio1.E1.optionC[2])
            {
                Ejercicio1.E1.optionC[2] = gameObject;
            }

            else
                borde.SetActive(false);
        }

        else if (Ejercicio1.E1.d)
        {
            Ejercicio1.E1.optionD = gameObject;
            desAll();
        }

        else if (Ejercicio1.E1.e)
        {
            if (!Ejercicio1.E1.optionE[0])
            {
                Ejercicio1.E1.optionE[0] = gameObject;
            }

            else if (!Ejercicio1.E1.optionE[1])
            {
                Ejercicio1.E1.optionE[1] = gameObject;
            }

            else
                borde.SetActive(false);
        }

        else if (Ejercicio1.E1.f)
        {
            if (!Ejercicio1.E1.optionF[0])
            {
                Ejercicio1.E1.optionF[0] = gameObject;
            }

            else if (!Ejercicio1.E1.optionF[1])
            {
                Ejercicio1.E1.optionF[1] = gameObject;
            }

            else
                borde.SetActive(false);
        }

        else if (Ejercicio1.E1.g)
        {
            if (!Ejercicio1.E1.optionG[0])
            {
                Ejercicio1.E1.optionG[0] = gameObject;
            }

            else if (!Ejercicio1.E1.optionG[1])
            {
                Ejercicio1.E1.optionG[1] = gameObject;
            }

            else
                borde.SetActive(false);
        }

    }

    void removeOP()
    {
        if (Ejercicio1.E1.a)
        {
            // Single slots are cleared whichever object they currently hold.
            Ejercicio1.E1.optionA = null;
        }


        else if (Ejercicio1.E1.b)
        {
            Ejercicio1.E1.optionB = null;
        }


        else if (Ejercicio1.E1.c)
        {
            // Compares references and nulls every matching slot, leaving a gap that the next add
            // fills first.
            for(int i = 0; i < Ejercicio1.E1.optionC.Length; i++)
            {
                if (gameObject == Ejercicio1.E1.optionC[i])
                {
                    Ejercicio1.E1.optionC[i] = null;
                }
            }
        }

        else if (Ejercicio1.E1.d)
        {
            Ejercicio1.E1.optionD = null;
        }

        else if (Ejercicio1.E1.e)
        {
            for (int i = 0; i < Ejercicio1.E1.optionE.Length; i++)
            {
                if (gameObject == Ejercicio1.E1.optionE[i])
                {
                    Ejercicio1.E1.optionE[i] = null;
                }
            }
        }

        else if (Ejercicio1.E1.f)
        {
            for (int i = 0; i < Ejercicio1.E1.optionF.Length; i++)
            {
                if (gameObject == Ejercicio1.E1.optionF[i])
                {
                    Ejercicio1.E1.optionF[i] = null;
                }
            }
        }

        else if (Ejercicio1.E1.g)
        {
            for (int i = 0; i < Ejercicio1.E1.optionG.Length; i++)
            {
                if (gameObject == Ejercicio1.E1.optionG[i])
                {
                    Ejercicio1.E1.optionG[i] = null;
                }
            }
        }

    }

    void desAll()
    {
        // Only active objects are returned, so hidden borders are untouched; this object's own
        // border is excluded and stays visible.
        GameObject[] border = GameObject.FindGameObjectsWithTag("Borde");

        foreach (GameObject b in border)
        {
            if(b != borde)
            {
                b.SetActive(false);
            }
        }
    }
}
