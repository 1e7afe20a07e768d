/*
 * While gestor.posicionarLegendasDosPlayers is on, shows or hides this marker's meshes according
 * to its distance from the current player's ball, and turns it to match the rotation of the camera
 * object. The Gestor is found in Start on the object tagged "PosicionaCamera", and the same tag
 * supplies that rotation. The flag is switched off 5 seconds later.
 */
using System.Collections.Generic;
using UnityEngine;

public class script_controleSinalizacaoGuetoEPino : MonoBehaviour
{
    public float DistanciaDoPlayer;

    public Gestor gestor;
    public string nomeBolaReferencia;

    // Start is called before the first frame update
    void Start()
    {
        gestor = GameObject.FindGameObjectWithTag("PosicionaCamera").GetComponent<Gestor>();
    }

    // Update is called once per frame
    void Update()
    {

        // The current ball is gestor.bolas[gestor.jogador], so gestor must already hold a ball for
        // that index.
        if(gestor.posicionarLegendasDosPlayers)
        {

            DistanciaDoPlayer = Vector3.Distance(transform.position, gestor.bolas[gestor.jogador].transform.position);
            nomeBolaReferencia = gestor.bolas[gestor.jogador].name;


            // A "golzinho" marker is drawn only when the ball is more than 7 units away. For
            // example, at 8 units it is shown and at 6 it is hidden.
            if (this.gameObject.tag == "golzinho")
            {
                if (DistanciaDoPlayer > 7)
                {
                    this.gameObject.GetComponent<MeshRenderer>().enabled = true;
                }
                else
                {
                    this.gameObject.GetComponent<MeshRenderer>().enabled = false;
                }

                this.gameObject.transform.GetChild(0).gameObject.transform.rotation = GameObject.FindGameObjectWithTag("PosicionaCamera").transform.rotation;
            }
            else
            {
                // Other markers show all child meshes only when the ball is more than 1.5 units
                // away, the ball's statusSpaco is off and that player's score is not 0. A ball 1.2
                // units away hides them.
                if (DistanciaDoPlayer > 1.5f && !gestor.bolas[gestor.jogador].GetComponent<bola>().statusSpaco && gestor.pontuacaoUsuario[gestor.jogador] != 0)
                {
                    List<MeshRenderer> mR = new List<MeshRenderer>();
                    mR.AddRange(this.gameObject.GetComponentsInChildren<MeshRenderer>());

                    foreach (MeshRenderer item in mR)
                    {
                        item.enabled = true;
                    }
                }
                else
                {
                    List<MeshRenderer> mR = new List<MeshRenderer>();
                    mR.AddRange(this.gameObject.GetComponentsInChildren<MeshRenderer>());

                    foreach (MeshRenderer item in mR)
                    {
                        item.enabled = false;
                    }
                }

                transform.rotation = GameObject.FindGameObjectWithTag("PosicionaCamera").transform.rotation;
            }

            // Only one call is queued, so the flag goes off 5 seconds after the request.
            if (!IsInvoking("desligarABuscaDePosicaoDasLegenda"))
            {
                Invoke("desligarABuscaDePosicaoDasLegenda", 5);
            }
        }


    }

    /// <summary>
    /// The flag is on the shared Gestor, so the first marker whose timer ends switches off updates
    /// for all markers.
    /// </summary>
    void desligarABuscaDePosicaoDasLegenda()
    {
        gestor.posicionarLegendasDosPlayers = false;
    }
}
