/*
 * When the current player's ball enters this trigger, it turns Gestor's external sensors back on
 * and disables itself. Unless an out-ball foul cycle is running, it also sends a buffered
 * atualizarOutBall RPC through the server.
 */
using UnityEngine;
using Photon.Pun;

public class script_sensorAreaInternaCampo : MonoBehaviour
{
    public Gestor gestor;

    void Start()
    {
        
    }
    void OnTriggerEnter(Collider collider) 
    {
        print("colidiu area campo interno");
        if (collider.gameObject.GetComponent<bola>().numeroJogador == gestor.jogador) {
            foreach (BoxCollider sensoresExternoL in gestor.sensoresEmCenaExternos)
            {
                sensoresExternoL.GetComponent<BoxCollider>().enabled = true;
            }
            if (gestor.cicloOutBallFalta == false)
            {
                gestor.GetComponent<PhotonView>().RPC("atualizarOutBall", RpcTarget.AllBufferedViaServer, 2,gestor.jogador,false,Vector3.zero,"x",0,false,Vector3.zero,"x");
            }
            gameObject.SetActive(false);
        }
    }
}
