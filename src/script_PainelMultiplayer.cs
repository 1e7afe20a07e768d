/*
 * Drives a status panel from the stage in etapaDoPainel and rewrites it every frame. Stage 0 hides
 * two elements and shows start-up text; stage 1 shows them, says whether this client may play and
 * gives its Photon actor number. Any other stage leaves the panel as it last was.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
public class script_PainelMultiplayer : MonoBehaviour
{

    /// <summary>
    /// Entries 0 and 1 need a TextMeshProUGUI component and entries 4 and 5 are switched on and
    /// off, so the list needs at least six entries.
    /// </summary>
    public List<GameObject> gameObjectEmCena = new List<GameObject>();
    public int etapaDoPainel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (etapaDoPainel == 0)
        {
            gameObjectEmCena[4].SetActive(false);
            gameObjectEmCena[5].SetActive(false);
            gameObjectEmCena[0].GetComponent<TextMeshProUGUI>().text = "Estamos Iniciando...";
            gameObjectEmCena[1].GetComponent<TextMeshProUGUI>().text = "aguarde...";
        }
        if (etapaDoPainel == 1)
        {
            gameObjectEmCena[4].SetActive(true);
            gameObjectEmCena[5].SetActive(true);
            if (PhotonNetwork.IsMasterClient)
            {
                gameObjectEmCena[0].GetComponent<TextMeshProUGUI>().text = "Liberado para jogar!";
            }
            else {
                gameObjectEmCena[0].GetComponent<TextMeshProUGUI>().text = "Esperando sua vez...";
            }
            gameObjectEmCena[1].GetComponent<TextMeshProUGUI>().text = "Jogador:"+ PhotonNetwork.LocalPlayer.ActorNumber;
        }

    }
}
