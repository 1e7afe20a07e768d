/*
 * Lets the player slide their current ball sideways by dragging on this object. A press records
 * the start point, makes the ball kinematic and hides the listed sprites. Each physics step then
 * moves the ball along x by the drag distance, clamped to a fixed band, and sets Gestor's movement
 * type to 2. Release shows the sprites again, re-enables both joysticks and clears the drag state
 * and movement type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using PlayFab;
using PlayFab.ClientModels;
using ExitGames.Client.Photon;
using Photon.Chat;
using Photon.Pun;
using PlayFab.Json;
using UnityEngine.SceneManagement;

public class script_joystickLateral : MonoBehaviour {

    public GameObject grupoBotoes;
    public List<SpriteRenderer> spriteRendererEmCena = new List<SpriteRenderer>();
    public bool clickEmDrag;
    public Gestor gestor;
    Vector3 pointClick1, pointClick2, direcaoDeChute;
    float timerDelay;
    float timerLastClicked;
    float rotacaoA;
    int click;

    // Start is called before the first frame update
    void Start() {
     


    }

    // Update is called once per frame
    void Update() {






    }

    private void FixedUpdate() {
        pointClick2 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);



        // The offset is measured from the fixed press point, not from the last step, so holding
        // the pointer away from that point keeps moving the ball on every step.
        float somaGeraldoSliderX = pointClick1.x - pointClick2.x;
        // The drag only acts while the play is released, the movement type is not 3 and the
        // current player's score is still 0.
        if (clickEmDrag && gestor.tipoMovimento != 3 && gestor.jogadaLiberada && gestor.pontuacaoUsuario[gestor.jogador] == 0) {
            gestor.tipoMovimento = 2;
            if (pointClick1.x < pointClick2.x) {
                // Example: dragging 100 px right gives -100 * 0.02 * 0.01 = -0.02 with a 0.02 s
                // step, so x grows by 0.02 and the ball follows the pointer, held between 9.587
                // and 11.61.
                gestor.posicionar = ((somaGeraldoSliderX) * Time.fixedDeltaTime) * 0.01f;
                gestor.bolas[gestor.jogador].transform.position = new Vector3(Mathf.Clamp(gestor.bolas[gestor.jogador].transform.position.x - gestor.posicionar, 9.587f, 11.61f), gestor.bolas[gestor.jogador].transform.position.y, gestor.bolas[gestor.jogador].transform.position.z);
            }
            else {
                gestor.posicionar = ((somaGeraldoSliderX) * Time.fixedDeltaTime) * 0.01f;
                gestor.bolas[gestor.jogador].transform.position = new Vector3(Mathf.Clamp(gestor.bolas[gestor.jogador].transform.position.x - gestor.posicionar, 9.587f, 11.61f), gestor.bolas[gestor.jogador].transform.position.y, gestor.bolas[gestor.jogador].transform.position.z);

            }
        }






    }
    private void OnMouseDown() {
        print("lateral-down");
        if (this.enabled == true) {
            foreach (SpriteRenderer s in spriteRendererEmCena) {
                s.enabled = false;
            }

        }
        gestor.bolas[gestor.jogador].GetComponent<Rigidbody>().isKinematic = true;
        clickEmDrag = true;
        // A press after timerLastClicked sets a new drag origin. Presses inside the delay window
        // only add to click and keep the earlier origin.
        if (Time.time > timerLastClicked) {
            pointClick1 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
            timerLastClicked = Time.time + timerDelay;
            click = 1;
        }
        else {
            click += 1;
            if (click >= 2) {
                click = 0;
                timerLastClicked = Time.time + timerDelay;
            }
        }

    }
    private void OnMouseUp() {
        print("lateral-up");
        if (this.enabled == true) {

            foreach (SpriteRenderer s in spriteRendererEmCena) {
                s.enabled = true;
            }
            gestor.joystickFrontal.enabled = true;
            gestor.joystickLateral.enabled = true;
        }

        pointClick1 = Vector3.zero;
        pointClick2 = Vector3.zero;
        gestor.tipoMovimento = 0;
        clickEmDrag = false;
    }
}
