using UnityEngine;

public class RotarObjeto : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Spins about y at 20 × 5 = 100 degrees per second.
        transform.Rotate(new Vector3(0f, 20f, 0f)*Time.deltaTime*5);
    }
}
