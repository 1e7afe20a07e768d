/*
 * Each physics step, keeps this object on the ball gestor.bolas[gestor.jogador], turns it toward
 * cameraPrincipal, and places the circuloMarcatorio of gestor.joystickFrontal at that ball.
 */
using UnityEngine;

public class script_joystick2 : MonoBehaviour
{
    public Gestor gestor;
    public GameObject cameraPrincipal;

    RaycastHit hitInfo;
    Ray ray;


    // Start is called before the first frame update
    void Start()
    {
    }



    void FixedUpdate()
    {
        gameObject.transform.position = gestor.bolas[gestor.jogador].transform.position;
        gameObject.transform.LookAt(cameraPrincipal.transform);

        // The marker copies the ball's x and z but sits 0.02 lower on y.
        gestor.joystickFrontal.circuloMarcatorio.transform.position = new Vector3(gestor.bolas[gestor.jogador].transform.position.x, gestor.bolas[gestor.jogador].transform.position.y - 0.02f, gestor.bolas[gestor.jogador].transform.position.z);

    }

}
