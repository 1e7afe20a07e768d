/*
 * Orbits this object around the current player's ball while the player drags on open scene area.
 * Touch input is handled when the operating-system string starts with "A" or "i", and mouse input
 * when it starts with "W" or "M". A ray is cast from the press point, and rotation happens only
 * while the press is held. The ray must hit a collider with no excluded tag, and Gestor's movement
 * type must be neither 2 nor 3.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
public class script_movimentoGiroCampo : MonoBehaviour
{
    RaycastHit hit;
    Ray ray;
    
    /// <summary>
    /// script_menuJogo sets this from platform defaults or a slider. It scales the drag delta in
    /// both input branches.
    /// </summary>
    public static float velocidadeDeRotacaoDoMundo;
    string sistemaOperacional;
    public Gestor gestor;
    public float v;
    void Start()
    {
        sistemaOperacional = SystemInfo.operatingSystem;
        
    }
    // Every frame, so a press or touch that begins on a frame with no physics step is not missed.
    void Update()
    {
        v = velocidadeDeRotacaoDoMundo;
        if (sistemaOperacional[0].ToString()=="A" || sistemaOperacional[0].ToString() == "i") {
            if (Input.touches.Length > 0)
            {
                if (Input.touches[0].phase == TouchPhase.Began)
                {
                    // The ray is kept from the touch's Began phase, so later frames test where the
                    // finger first landed, not where it is now.
                    ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
                }
            }
            if (Input.touchCount == 1)
            {
                // Only single-finger moves rotate the view. A ray that hits no collider also
                // blocks rotation.
                if (Input.GetTouch(0).phase == TouchPhase.Moved && Physics.Raycast(ray, out hit) && gestor.tipoMovimento != 3 && gestor.tipoMovimento != 2)
                {

                    GameObject objetoSelecionado = hit.transform.gameObject;

                    print("hit.transform.gameObject:" + hit.transform.gameObject);
                    // Presses that start on an object with one of these tags do not rotate the
                    // view.
                    if (objetoSelecionado.tag == "Bola"
                        || objetoSelecionado.tag == "menuPause"
                        || objetoSelecionado.tag == "Naming"
                        || objetoSelecionado.tag == "BolaJoystick"
                        || objetoSelecionado.tag == "frontal"
                        || objetoSelecionado.tag == "lateral")
                    {
                        Debug.Log("NoRot");
                    }
                    else
                    {
                        var eixoXEY = Input.GetTouch(0).deltaPosition;
                        // Example: a 10 px delta at speed 270 and a 0.02 s frame gives
                        // 10*0.01745*270*0.02 ≈ 0.94 degrees.
                        float horizontalRotation = eixoXEY.x * Mathf.Deg2Rad * velocidadeDeRotacaoDoMundo * Time.deltaTime;
                        float verticalRotation = eixoXEY.y * Mathf.Deg2Rad * velocidadeDeRotacaoDoMundo * Time.deltaTime;
                        // RotateAround changes both position and rotation, so this object keeps
                        // its distance from the ball while it orbits.
                        transform.RotateAround(gestor.bolas[gestor.jogador].transform.position, Vector3.up, -horizontalRotation);
                        transform.RotateAround(gestor.bolas[gestor.jogador].transform.position, Vector3.up, verticalRotation);
                    }
                }
            }
        }
        if(sistemaOperacional[0].ToString() == "W" || sistemaOperacional[0].ToString() == "M"){
            
            if (Input.GetMouseButtonDown(0))
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            }
            if (Input.GetMouseButton(0) && Physics.Raycast(ray, out hit) && gestor.tipoMovimento !=3 && gestor.tipoMovimento != 2)
            {

                GameObject objetoSelecionado = hit.transform.gameObject;

                print("hit.transform.gameObject:" + hit.transform.gameObject);
                if (objetoSelecionado.tag == "Bola" 
                    || objetoSelecionado.tag == "menuPause"
                    || objetoSelecionado.tag == "Naming"
                    || objetoSelecionado.tag == "BolaJoystick"
                    || objetoSelecionado.tag == "frontal"
                    || objetoSelecionado.tag == "lateral")
                {

                }
                else
                {
                    // The mouse branch uses Input.GetAxis deltas instead of touch pixel deltas, so
                    // the same speed value scales a different kind of input.
                    var eixoXEY = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
                    float horizontalRotation = eixoXEY.x * Mathf.Deg2Rad * velocidadeDeRotacaoDoMundo * Time.deltaTime;
                    float verticalRotation = eixoXEY.y * Mathf.Deg2Rad * velocidadeDeRotacaoDoMundo * Time.deltaTime;
                    transform.RotateAround(gestor.bolas[gestor.jogador].transform.position, Vector3.up, -horizontalRotation);
                    transform.RotateAround(gestor.bolas[gestor.jogador].transform.position, Vector3.up, verticalRotation);
                }
            }
        }
    }


}
