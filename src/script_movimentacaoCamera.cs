/*
 * Plays a short camera move after a shot, aimed at the current player's ball. verificarModalidade
 * picks mode 1 or 2 from the ball's statusSpaco and turns the move on through the
 * script_movimentacaoCamera on Gestor's element 3. Update then steps etapa from 0 to 2: it places
 * the camera at the target, raises it 1.5 units, then lowers it toward a fixed height over the
 * target. When the move ends it resets etapa and deactivates its own GameObject.
 */
using UnityEngine;

public class script_movimentacaoCamera : MonoBehaviour
{
    public Gestor gestor;
    public bool ligarMovimentacaoCameraChute;
    public bool esperaDaCameraNoLugar;
    Vector3 posicaoInicial;
    public int etapa;
    public int modalidade;
    
    public void verificarModalidade() {
        // Mode 1 follows the ball itself and mode 2 follows the ball's GoSpaco object. Because
        // statusSpaco is a bool, one branch always sets modalidade.
        if (gestor.bolas[gestor.jogador].GetComponent<bola>().statusSpaco == false)
        {
            modalidade = 1;
        }
        else if (gestor.bolas[gestor.jogador].GetComponent<bola>().statusSpaco == true)
        {
            modalidade = 2;
        }
        
        gestor.gameObjectEmCena[3].GetComponent<script_movimentacaoCamera>().ligarMovimentacaoCameraChute = true;
    }


    /// <summary>
    /// Invoke calls this 1.1 s after the camera is placed, which moves mode 1 to its rising stage.
    /// </summary>
    void esperaDaCameraNoLugarDaBolaAposChute() {
        etapa = 1;
        esperaDaCameraNoLugar = false;
    }
    void Update()
    {
        if (ligarMovimentacaoCameraChute)
        {
            if (modalidade==1)
            {
                transform.LookAt(gestor.bolas[gestor.jogador].transform);
                // esperaDaCameraNoLugar holds through the wait, so the camera is placed once a shot.
                if (etapa == 0 && esperaDaCameraNoLugar==false)
                {
                    transform.position = new Vector3(gestor.bolas[gestor.jogador].transform.position.x, gestor.bolas[gestor.jogador].transform.position.y + 0.5f, gestor.bolas[gestor.jogador].transform.position.z);
                    posicaoInicial = transform.position;
                    Invoke("esperaDaCameraNoLugarDaBolaAposChute",1.1f);
                    esperaDaCameraNoLugar = true;
                }
                if (etapa == 1)
                {
                    // MoveTowards moves at most 0.3 units per frame, so the 1.5-unit rise takes at
                    // least five frames. The stage ends once the camera is within 0.01 units.
                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(posicaoInicial.x, posicaoInicial.y + 1.5f, posicaoInicial.z), 0.3f);
                    if (Vector3.Distance(transform.position, new Vector3(posicaoInicial.x, posicaoInicial.y + 1.5f, posicaoInicial.z)) < 0.01f)
                    {
                        etapa = 2;
                    }

                }
                if (etapa == 2)
                {
                    // The descent aims at the ball's current x and z at height 0.4, so it follows
                    // the ball if it is still moving.
                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(gestor.bolas[gestor.jogador].transform.position.x, 0.4f, gestor.bolas[gestor.jogador].transform.position.z), 0.3f);
                    if (Vector3.Distance(transform.position, new Vector3(gestor.bolas[gestor.jogador].transform.position.x, 0.4f, gestor.bolas[gestor.jogador].transform.position.z)) < 0.1f)
                    {
                        ligarMovimentacaoCameraChute = false;
                        etapa = 0;
                        // Disabling the GameObject stops Update, so the object must be active
                        // again before the next move can run.
                        gameObject.SetActive(false);
                    }
                }


            }
            if(modalidade==2)
            {

                transform.LookAt(gestor.bolas[gestor.jogador].GetComponent<bola>().GoSpaco.transform);
                // Mode 2 has no wait: it sets etapa to 1, so the rise starts in the same frame. It
                // ends the rise within 0.1 units and descends to height 0.7.
                if (etapa == 0)
                {
                    transform.position = gestor.bolas[gestor.jogador].GetComponent<bola>().GoSpaco.transform.position;
                    posicaoInicial = transform.position;
                    etapa = 1;
                }
                if (etapa == 1)
                {
                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(posicaoInicial.x, posicaoInicial.y + 1.5f, posicaoInicial.z), 0.3f);
                    if (Vector3.Distance(transform.position, new Vector3(posicaoInicial.x, posicaoInicial.y + 1.5f, posicaoInicial.z)) < 0.1f)
                    {
                        etapa = 2;
                    }

                }
                if (etapa == 2)
                {
                    transform.position = Vector3.MoveTowards(transform.position, new Vector3(gestor.bolas[gestor.jogador].GetComponent<bola>().GoSpaco.transform.position.x, 0.7f, gestor.bolas[gestor.jogador].GetComponent<bola>().GoSpaco.transform.position.z), 0.3f);
                    if (Vector3.Distance(transform.position, new Vector3(gestor.bolas[gestor.jogador].GetComponent<bola>().GoSpaco.transform.position.x, 0.7f, gestor.bolas[gestor.jogador].GetComponent<bola>().GoSpaco.transform.position.z)) < 0.1f)
                    {
                        ligarMovimentacaoCameraChute = false;
                        etapa = 0;
                        gameObject.SetActive(false);
                    }
                }
            }



        }


    }
}
