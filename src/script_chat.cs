/*
 * Sends the chosen dropdown line to every player through a Photon RPC and shows it for five
 * seconds. The sender plays audio slot 1. Each receiver plays slot 0, shows panel
 * gameObjectEmCena[0] and writes the text into element 1.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using TMPro;

public class script_chat : MonoBehaviour
{
    //Envia Menssagem
    private string msg;
    public TMP_Dropdown dropdown;
    public List < GameObject > gameObjectEmCena = new List<GameObject>();
    public List<AudioSource> audioSourceEmCena = new List<AudioSource>();

    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    public void enviandoMessagem()
    {
        if (!audioSourceEmCena[1].GetComponent<AudioSource>().isPlaying)
        {
            audioSourceEmCena[1].GetComponent<AudioSource>().Play();
        }
        msg = dropdown.options[dropdown.value].text;
        // AllBufferedViaServer includes the sender and routes the call through the server. It
        // buffers the call, so players who join later also receive it.
        GetComponent<PhotonView>().RPC("recebendoMessagem", RpcTarget.AllBufferedViaServer, msg);
    }


    [PunRPC]
    public void recebendoMessagem(string value)
    {
        if (!audioSourceEmCena[0].GetComponent<AudioSource>().isPlaying)
        {
            audioSourceEmCena[0].GetComponent<AudioSource>().Play();
        }
        gameObjectEmCena[0].SetActive(true);
        msg = value;

        gameObjectEmCena[1].GetComponent<TextMeshProUGUI>().text = msg;

        // Restarts the timer, so a newer message stays a full 5 seconds instead of vanishing on
        // the older message's schedule.
        CancelInvoke("removendoMesagem");
        Invoke("removendoMesagem", 5f);

    }
    public void removendoMesagem()
    {
        gameObjectEmCena[0].SetActive(false);
        gameObjectEmCena[1].GetComponent<TextMeshProUGUI>().text = "";
    }
}
