/*
 * Menu handlers that pick a stadium and start matchmaking. Each Estadio_ method clears and
 * switches menu tabs, then writes a scene name into the shared connection controller. The two mode
 * buttons set the controller's tournament flag, toggle panels and start the Photon connection
 * through it. Indices into controleConexaoPhoton.GameObjecEmCena and into this class's own
 * GameObjecEmCena address two different lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;
using TMPro;

public class Escolha_Estadios : MonoBehaviour
{

    /// <summary>
    /// Local list, separate from controleConexaoPhoton.GameObjecEmCena; only entries 1, 2 and 4 are
    /// used here.
    /// </summary>
    public List <GameObject> GameObjecEmCena = new List<GameObject>();

    public script_conexaoPhoton controleConexaoPhoton;
    public GameObject Bot_TORNEIO;
    public GameObject Bot_DESAFIO;
    public GameObject painel_de_Torneio;
    
    public void Estadio_1(){
        
        ativacaoAbasDeMenus();
        controleConexaoPhoton.nomeFase = "Game1";     
        controleConexaoPhoton.GameObjecEmCena[17].SetActive(false);
        controleConexaoPhoton.GameObjecEmCena[7].SetActive(true);
        
        controleConexaoPhoton.GameObjecEmCena[26].SetActive(true);
        controleConexaoPhoton.GameObjecEmCena[27].SetActive(false);
        controleConexaoPhoton.GameObjecEmCena[20].SetActive(false);

    }
    public void Estadio_2(){
        ativacaoAbasDeMenus();
        controleConexaoPhoton.nomeFase = "Game2";
        print("=============================game2");
    }
    public void Estadio_3(){
        ativacaoAbasDeMenus();
        controleConexaoPhoton.nomeFase = "Game3";
    }
    public void Estadio_4(){
        ativacaoAbasDeMenus();
        controleConexaoPhoton.nomeFase = "Game4";
    }

    public void conectarAoPhoton(){
        print("conectarAoPhoton");
        controleConexaoPhoton.GameObjecEmCena[7].SetActive(true);
        controleConexaoPhoton.GameObjecEmCena[26].SetActive(true);
        controleConexaoPhoton.GameObjecEmCena[8].SetActive(false);
        controleConexaoPhoton.GameObjecEmCena[9].SetActive(false);
        controleConexaoPhoton.GameObjecEmCena[20].SetActive(false);
        controleConexaoPhoton.GameObjecEmCena[27].SetActive(false);

        controleConexaoPhoton.iniciarProcessoDeConexaoAoServidorPhoto();
               
    }

    

    /// <summary>
    /// Runs conectarAoPhoton first and then re-enables entries 8 and 27, which it had just
    /// disabled, so these later calls decide their final state; the flag is set before the
    /// connection is started.
    /// </summary>
    public void Buttom_Desafio(){
        controleConexaoPhoton.ProcurarTorneio = false;
        conectarAoPhoton();
        controleConexaoPhoton.GameObjecEmCena[8].SetActive(true);
        Bot_TORNEIO.SetActive(false);
        Bot_DESAFIO.SetActive(false);
        controleConexaoPhoton.GameObjecEmCena[20].SetActive(false);
        controleConexaoPhoton.GameObjecEmCena[27].SetActive(true);
        
                

    }

    /// <summary>
    /// Same order as Buttom_Desafio with the tournament flag set to true; entry 27 stays off, entry
    /// 20 turns on, and the tournament room request is issued right after the connection call.
    /// </summary>
    public void Buttom_Torneio(){
        controleConexaoPhoton.ProcurarTorneio = true;
        conectarAoPhoton();
        controleConexaoPhoton.GameObjecEmCena[20].SetActive(true);
        controleConexaoPhoton.GameObjecEmCena[27].SetActive(false);
        controleConexaoPhoton.EntrarEmUmaSalaParaTorneio();
       
        
    }
    

    public void ativacaoAbasDeMenus(){
       // Destroy is deferred to the end of the frame, so removing children while iterating the
       // transform does not disturb the loop.
       foreach (Transform child in controleConexaoPhoton.GameObjecEmCena[13].transform) {
            Destroy(child.gameObject);
            }
          GameObjecEmCena[1].SetActive(false);
          GameObjecEmCena[2].SetActive(true);
          GameObjecEmCena[4].SetActive(false);
    }

}
