/*
 * Handles the end of an online match: when the other player leaves, it stops one sound, plays two
 * others, shows a win message and sprite on gestorDoMultiplayer's objects, and opens its notice
 * panel. Leaving the room loads scene 0 and then disconnects from Photon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Photon.Pun;
using Photon.Realtime;
using TMPro;

public class script_desconectarPlayer : MonoBehaviourPunCallbacks
{
    public script_gestorDoMultiplayer gestorDoMultiplayer;
    public List<AudioSource> audioSourceEmCena = new List<AudioSource>();

    public override void OnPlayerLeftRoom(Player otherPlayer)
    {
        audioSourceEmCena[0].GetComponent<AudioSource>().Stop();

        // The isPlaying checks keep sounds 1 and 2 from restarting if a leave event arrives while
        // they are already playing.
        if (!audioSourceEmCena[1].GetComponent<AudioSource>().isPlaying)
        {
            audioSourceEmCena[1].GetComponent<AudioSource>().Play();
        }

        if (!audioSourceEmCena[2].GetComponent<AudioSource>().isPlaying)
        {
            audioSourceEmCena[2].GetComponent<AudioSource>().Play();
        }


        gestorDoMultiplayer.gameObjectEmCena[6].GetComponent<TextMeshPro>().text = "VOCE VENCEU";
        gestorDoMultiplayer.gameObjectEmCena[7].GetComponent<SpriteRenderer>().sprite = gestorDoMultiplayer.spriteEmCena[0];

        gestorDoMultiplayer.AtivandoPainelAviso();

        Debug.Log("Called when a remote player left the room or became inactive.");
    }


    /// <summary>
    /// Loads build index 0 and then closes the Photon connection.
    /// </summary>
    public override void OnLeftRoom()
    {
        SceneManager.LoadScene(0);
        PhotonNetwork.Disconnect();
    }

    public override void OnDisconnected(DisconnectCause cause)
    {
        Debug.Log("Disconnected from photon: " + cause.ToString());
    }

    public override void OnPlayerPropertiesUpdate(Player targetPlayer, ExitGames.Client.Photon.Hashtable changedProps)
    {
    }

}
