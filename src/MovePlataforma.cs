/*
 * Moves a Rigidbody platform in a loop through the waypoint transforms at velocidad units per
 * second.
 */
using UnityEngine;

public class MovePlataforma : MonoBehaviour
{
    public Rigidbody plataforma;
    public Transform[] plataformaposition;
    public float velocidad;
    /// <summary>
    /// Starts at 1, so the first target is the second waypoint and the array needs at least two
    /// entries.
    /// </summary>
    private int siguientepos = 1;
    private int posicionactual;
    
    // FixedUpdate is called once per physics step, where MovePosition takes effect
    void FixedUpdate()
    {
        MovePlatform();
    }

    void MovePlatform(){
        plataforma.MovePosition(Vector3.MoveTowards(plataforma.position, plataformaposition[siguientepos].position, velocidad * Time.deltaTime));
        // This holds only when MoveTowards lands exactly on the target, which it does once the
        // remaining gap fits in one step.
        if(Vector3.Distance(plataforma.position, plataformaposition[siguientepos].position)<= 0.0f) {
            posicionactual = siguientepos;
            siguientepos +=1;
            // Wraps around after the last waypoint: with three waypoints the targets go 1, 2, 0,
            // 1.
            if(siguientepos > plataformaposition.Length - 1) {
                siguientepos = 0;
            }
        }
    }
}
