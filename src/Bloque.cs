/*
 * Moves two track pieces along their own z axis by 0.4 units each physics step and recycles them
 * once they pass a z limit.
 */
using UnityEngine;

public class Bloque : MonoBehaviour
{
    public float Tamaño;
    float velocidad;
    public GameObject bloque1;
    public GameObject bloque2;

    public GameObject bloqueTemp;
    // Start is called before the first frame update
    void Start()
    {
        velocidad = 0.4f;        
    }

    void FixedUpdate()
    {
            bloque1.gameObject.transform.Translate(new Vector3(0,0,velocidad));
            bloque2.gameObject.transform.Translate(new Vector3(0,0,velocidad));

            if(bloque1.gameObject.transform.position.z > 174.80)
            {
                // Only bloque1 is checked, so the swap makes the other piece the one tested next,
                // and the two take turns being sent back 714.8 units.
                bloque1.gameObject.transform.position += new Vector3(0, 0, -714.8f);
                bloqueTemp = bloque1;
                bloque1 = bloque2;
                bloque2 = bloqueTemp;
            }
    }
}
