/*
 * Each frame, compares this object's right axis with the direction from the gestor camera to the
 * next marker, then updates scene labels, an arrow and an indicator to say left, right or correct
 * direction. The next marker is chosen by the current player's score in gestor, so the route
 * advances as that score grows.
 */
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class script_sinalizacaoDirecaoGueto : MonoBehaviour {


    /// <summary>
    /// Entries are used by position: 0 is moved along x, 2 and 5 hold TextMeshPro labels, 3 is the
    /// arrow, 8 is shown only for the correct direction, and 6 and 7 supply x positions. The list
    /// needs at least nine entries.
    /// </summary>
    public List<GameObject> gameObjectEmCena = new List<GameObject>();

    /// <summary>
    /// The entry at the player's score is the next target, so this list needs more entries than the
    /// highest score reached.
    /// </summary>
    public List<GameObject> marcadoresPosicoesGuetos = new List<GameObject>();

    public List<Animator> animatorGolzinhosEmCena = new List<Animator>();
    public float distanciaDoPlayerEProximoGueto;
    public Gestor gestor;

    private Vector3 posicaoProximoGuetoASerConquistado;
    public Vector3 direction;
    public Quaternion rotation;
    public Vector3 posicaoBolaInicial;
    public Vector3 posicaoBolaAtual;

    /// <summary>
    /// Holds the latest dot product from Update, always between -1 and 1.
    /// </summary>
    public float vectorDot;

    void Start() {

    }

    void Update() {

        // COm esse algoritmo, trara a seta apontando sempre para o proximo gueto a seguir na rota do caminhao e exibirá esquerda e direita.

        Vector3 cameraProx = transform.TransformDirection(Vector3.right);
        // If the camera sits on the marker, the offset normalizes to the zero vector, the dot is 0
        // and the correct-direction branch runs.
        Vector3 guetoProx = (marcadoresPosicoesGuetos[gestor.pontuacaoUsuario[gestor.jogador]].transform.position - gestor.posicionaCamera.transform.position).normalized;

        Debug.DrawRay(gestor.posicionaCamera.transform.position, guetoProx, Color.red);

        // The dot with a unit right axis is the cosine of the angle to it: 0.5 is 60 degrees and
        // -0.5 is 120 degrees.
        vectorDot = Vector3.Dot(cameraProx, guetoProx);


        // guetoProx is a unit direction, so the band is an angle: within 30 degrees either side of
        // ahead counts as the right direction, at any distance.
        if (Vector3.Dot(cameraProx, guetoProx) >= -0.5f && Vector3.Dot(cameraProx, guetoProx) <= 0.5f) {

            // Only markers named Gueto2 and Gueto3 start an animation, on animators 1 and 2; any
            // other name only updates the text.
            if (marcadoresPosicoesGuetos[gestor.pontuacaoUsuario[gestor.jogador]].name == "Gueto2") {
                animatorGolzinhosEmCena[1].Play("animacao_golzinho", -1, 0f);
            } else if (marcadoresPosicoesGuetos[gestor.pontuacaoUsuario[gestor.jogador]].name == "Gueto3") {
                animatorGolzinhosEmCena[2].Play("animacao_golzinho", -1, 0f);
            }
            gameObjectEmCena[2].GetComponent<TextMeshPro>().text = "Direção Correta";
            gameObjectEmCena[5].GetComponent<TextMeshPro>().text = marcadoresPosicoesGuetos[gestor.pontuacaoUsuario[gestor.jogador]].name;
            //Liga a bola que fica no chão, na frente, para o caso que precise de ajuda realuidade aumentada  mais precisa
            gameObjectEmCena[3].SetActive(false);
            gameObjectEmCena[8].SetActive(true);
            // Copies only x from object 6 and keeps object 0's own y and z.
            gameObjectEmCena[0].transform.position = new Vector3(gameObjectEmCena[6].transform.position.x, gameObjectEmCena[0].transform.position.y, gameObjectEmCena[0].transform.position.z);
        } else if (Vector3.Dot(cameraProx, guetoProx) < -0.5f) {

            gameObjectEmCena[2].GetComponent<TextMeshPro>().text = "Esquerda";
            gameObjectEmCena[5].GetComponent<TextMeshPro>().text = marcadoresPosicoesGuetos[gestor.pontuacaoUsuario[gestor.jogador]].name;
            gameObjectEmCena[3].SetActive(true);
            gameObjectEmCena[8].SetActive(false);
            // The left arrow differs from the right one only by a 180 degree turn about x.
            gameObjectEmCena[3].transform.eulerAngles = new Vector3(180, -90, 90);
            gameObjectEmCena[0].transform.position = new Vector3(gameObjectEmCena[6].transform.position.x, gameObjectEmCena[0].transform.position.y, gameObjectEmCena[0].transform.position.z);
        } else if (Vector3.Dot(cameraProx, guetoProx) > 0.5f) {

            gameObjectEmCena[2].GetComponent<TextMeshPro>().text = "Direita";
            gameObjectEmCena[5].GetComponent<TextMeshPro>().text = marcadoresPosicoesGuetos[gestor.pontuacaoUsuario[gestor.jogador]].name;
            gameObjectEmCena[3].SetActive(true);
            gameObjectEmCena[8].SetActive(false);
            gameObjectEmCena[3].transform.eulerAngles = new Vector3(0, -90, 90);
            // Right uses object 7's x, where the other two branches use object 6's.
            gameObjectEmCena[0].transform.position = new Vector3(gameObjectEmCena[7].transform.position.x, gameObjectEmCena[0].transform.position.y, gameObjectEmCena[0].transform.position.z);
        }
    }


}
