/*
 * Turns a camera pivot about Y while the mouse drags on this object's collider, and stores the
 * resulting yaw in radians in gestor.angulo. OnMouseDown and OnMouseDrag raise a flag. FixedUpdate
 * compares the current mouse position with the one LateUpdate sampled, and OnMouseUp clears
 * everything.
 */
using UnityEngine;

public class script_campo : MonoBehaviour
{
    public float timerDelayMoviment;
    public Gestor gestor;
    /// <summary>
    /// Static, so every instance shares it.
    /// </summary>
    public static float velocidadeDeRotacaoDoMundo;

    private Vector3 pointClick1;
    private Vector3 pointClick2;


    private float timerDelay;
    private float timerLastClicked;
    private float tempoQueFicouClicado;
    private float DistanciaDosDedos;

    private int click;

    private bool ligarCronometroTempoDeClique;

    private Touch touch;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    private void FixedUpdate()
    {
        if (ligarCronometroTempoDeClique)
        {
            pointClick2 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

            // pointClick1 is the latest LateUpdate sample, so this is vertical movement since
            // then. Changes of 2 pixels or less are ignored, and moving down turns the pivot the
            // negative way.
            if (pointClick1.y > pointClick2.y && Mathf.Abs(pointClick1.y - pointClick2.y) > 2)
            {
                // Lerp(0, v, 0.5) is v/2: a speed of 4 turns 2 degrees per physics step.
                gestor.posicionaCamera.transform.Rotate(0, Mathf.Lerp(0f, -velocidadeDeRotacaoDoMundo, 0.5f), 0);
                // eulerAngles.y lies in [0, 360), so angulo lies in [0, 2π); for example, 90°
                // gives π/2.
                gestor.angulo = Mathf.PI * (gestor.posicionaCamera.transform.eulerAngles.y / 180.0f);
            }
            else if (pointClick1.y < pointClick2.y && Mathf.Abs(pointClick1.y - pointClick2.y) > 2)
            {
                gestor.posicionaCamera.transform.Rotate(0, Mathf.Lerp(0f, velocidadeDeRotacaoDoMundo, 0.5f), 0);
                gestor.angulo = Mathf.PI * (gestor.posicionaCamera.transform.eulerAngles.y / 180.0f);
            }

        }
    }
    private void LateUpdate()
    {
        pointClick1 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
    }


    private void OnMouseDrag()
    {
        pointClick2 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        ligarCronometroTempoDeClique = true;
    }
    private void OnMouseUp()
    {
        ligarCronometroTempoDeClique = false;
        pointClick1 = Vector3.zero;
        pointClick2 = Vector3.zero;
    }
    private void  OnMouseDown()
    {
        // A press after the window closes starts a new window. Presses inside it count up, and the
        // second prints a double click and restarts the window.
        if (Time.time > timerLastClicked)
        {
            pointClick1 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
            timerLastClicked = Time.time + timerDelay;
            click = 1;
            ligarCronometroTempoDeClique = true;

        }
        else
        {
            click++;
            if (click >= 2)
            {
                print("duploclick");
                click = 0;
                timerLastClicked = Time.time + timerDelay;
            }

        }
    }
}
