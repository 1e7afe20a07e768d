/*
 * Boundary handler for the playing field, run when a ball hits one of the quads carrying this
 * script. It picks an out-ball case from the ball's owner, the local player (gestor.jogador), the
 * local ball's statusSpaco and gestor.cicloSpaco, and broadcasts an animation RPC. It then
 * computes where the ball goes back in and sends the result through analiseDoTipoDeOutBall as an
 * atualizarOutBall RPC on gestor's PhotonView. The collision fills playerA/B, posicaoA/B and
 * nomeColliderA/B, which that RPC then reads. Update holds two keys that shift the local ball's x.
 */
using System.Collections.Generic;
using Photon.Pun;
using TMPro;
using UnityEngine;
using DG.Tweening;
 

public class OutBall : MonoBehaviour
{
    public List<GameObject> marcador = new List<GameObject>();
    public Anim_Gestor chamdas_Out;
    public TextMeshPro txt;
    public Animator OutBal;
    public Gestor gestor;

    public List<TextMeshPro> TextMeshProEmCena = new List<TextMeshPro>();
    
    public Vector3 posicaoA;
    public Vector3 posicaoB;
    public int playerA;
    public int playerB;
    public string nomeColliderA;
    public string nomeColliderB;

    private void Update()
    {

        // Keys 1 and 2 move the local ball onto the x of marcador[1] or marcador[3], keeping its y
        // and z.
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {         
            print("Apertou n1");
            gestor.bolas[gestor.jogador].transform.position = new Vector3(marcador[1].transform.position.x , gestor.bolas[gestor.jogador].transform.position.y , gestor.bolas[gestor.jogador].transform.position.z);          
        }

        if(Input.GetKeyDown(KeyCode.Alpha2))
        {         
            print("Apertou n2");
           gestor.bolas[gestor.jogador].transform.position = new Vector3(marcador[3].transform.position.x , gestor.bolas[gestor.jogador].transform.position.y , gestor.bolas[gestor.jogador].transform.position.z);
        }

    }





    //método enviado pela colisão responsavel para qual time será enviado o outBall
   public void analiseDoTipoDeOutBall(int tipo){
    
    // Both branches send the same arguments apart from the leading tipo, and any tipo other than 0
    // or 1 sends nothing. AllBufferedViaServer routes the call through the server to every client,
    // this one included, and buffers it for players who join later. Fields not refilled by the
    // current case carry their values from earlier collisions.
    if(tipo == 0){    
     gestor.GetComponent<PhotonView>().RPC("atualizarOutBall", RpcTarget.AllBufferedViaServer, 0, playerA, true, posicaoA, nomeColliderA, playerB, true, posicaoB, nomeColliderB);
    }else if(tipo == 1){
     gestor.GetComponent<PhotonView>().RPC("atualizarOutBall", RpcTarget.AllBufferedViaServer, 1, playerA, true, posicaoA, nomeColliderA, playerB, true, posicaoB, nomeColliderB);
    }

    }

    void OnCollisionEnter(Collision collider)

    {   
        nomeColliderA = gameObject.name;
       // Only tagged balls not already flagged statusOutBall count, and a ball whose owner's score
       // is 4 is ignored. Nothing is sent when none of the three cases below matches, e.g. the
       // local player's own ball while that player's score is 0.
       if(collider.gameObject.tag == "Bola" && !collider.gameObject.GetComponent<bola>().statusOutBall && gestor.pontuacaoUsuario[collider.gameObject.GetComponent<bola>().numeroJogador] != 4){
       print("COLIDIU COM " + nomeColliderA);
       print("contacts[0].point.x:" + collider.contacts[0].point.x);
       print("contacts[0].point.z:" + collider.contacts[0].point.z);



       //se o dono da bola for da mesma equipe
       if(gestor.pontuacaoUsuario[gestor.jogador] > 0 && collider.gameObject.GetComponent<bola>().numeroJogador == gestor.jogador){
        
        // Checking isPlaying keeps repeated hits from restarting the clip.
        if(!gestor.audioSourceEmCena[10].GetComponent<AudioSource>().isPlaying){
         gestor.audioSourceEmCena[10].GetComponent<AudioSource>().Play();
     }

        print("OUTBALL - Bola do jogador");
        gestor.GetComponent<PhotonView>().RPC("animacaoOutBall", RpcTarget.AllBufferedViaServer, 0, gameObject.name , gestor.jogador);
        
        playerA = collider.gameObject.GetComponent<bola>().numeroJogador;
         nomeColliderA = gameObject.name;

       // Quads 1 and 3 keep the contact x and snap z to marcador[0] or [2]; quads 2 and 4 snap x
       // to marcador[1] or [3] and keep the contact z. Example: a hit on Quad (2) at x 12.4, z
       // -3.1, with marcador[1] at x 10, gives (10, 33.8865, -3.1). Any other name leaves posicaoA
       // unchanged.
       if(nomeColliderA == "Quad (1)"){
           posicaoA = new Vector3(collider.contacts[0].point.x, 33.8865f, marcador[0].transform.position.z);
        }else if(nomeColliderA == "Quad (2)"){
            posicaoA = new Vector3(marcador[1].transform.position.x, 33.8865f, collider.contacts[0].point.z);
        }else if(nomeColliderA == "Quad (3)"){
           posicaoA = new Vector3(collider.contacts[0].point.x, 33.8865f, marcador[2].transform.position.z);  
        }else if(nomeColliderA == "Quad (4)"){
             posicaoA = new Vector3(marcador[3].transform.position.x, 33.8865f, collider.contacts[0].point.z);
        }

        analiseDoTipoDeOutBall(0);
        


        return;
       }


       //se o dono da bola for diferente da equipe e a bola do jogador esta espacada
       if(collider.gameObject.GetComponent<bola>().numeroJogador != gestor.jogador && gestor.bolas[gestor.jogador].GetComponent<bola>().statusSpaco && !gestor.cicloSpaco){
        print("OUTBALL - Bola espacada saiu no clico1 - perdeu a vez");
       gestor.GetComponent<PhotonView>().RPC("animacaoOutBall", RpcTarget.AllBufferedViaServer, 1, gameObject.name, gestor.jogador);
        
       playerB = gestor.bolas[gestor.jogador].GetComponent<bola>().numeroJogador;
        nomeColliderB = gameObject.name;

        // This uses the same collider and contact point as the A block below, so posicaoB and
        // posicaoA come out equal.
        if(nomeColliderB == "Quad (1)"){
           posicaoB = new Vector3(collider.contacts[0].point.x, 33.8865f, marcador[0].transform.position.z);
        }else if(nomeColliderB == "Quad (2)"){
            posicaoB = new Vector3(marcador[1].transform.position.x, 33.8865f, collider.contacts[0].point.z);
        }else if(nomeColliderB == "Quad (3)"){
           posicaoB = new Vector3(collider.contacts[0].point.x, 33.8865f, marcador[2].transform.position.z);  
        }else if(nomeColliderB == "Quad (4)"){
             posicaoB = new Vector3(marcador[3].transform.position.x, 33.8865f, collider.contacts[0].point.z);
        }

        playerA = collider.gameObject.GetComponent<bola>().numeroJogador;
       nomeColliderA = gameObject.name;

       if(nomeColliderA == "Quad (1)"){
           posicaoA = new Vector3(collider.contacts[0].point.x, 33.8865f, marcador[0].transform.position.z);
        }else if(nomeColliderA == "Quad (2)"){
            posicaoA = new Vector3(marcador[1].transform.position.x, 33.8865f, collider.contacts[0].point.z);
        }else if(nomeColliderA == "Quad (3)"){
           posicaoA = new Vector3(collider.contacts[0].point.x, 33.8865f, marcador[2].transform.position.z);  
        }else if(nomeColliderA == "Quad (4)"){
             posicaoA = new Vector3(marcador[3].transform.position.x, 33.8865f, collider.contacts[0].point.z);
        }

        
        analiseDoTipoDeOutBall(1);
        
        return;
       }


      
       //se o dono da bola for diferente da equipe e a bola do jogador NÃO esta espacada
       if(collider.gameObject.GetComponent<bola>().numeroJogador != gestor.jogador && !gestor.bolas[gestor.jogador].GetComponent<bola>().statusSpaco && !gestor.cicloSpaco){
        

        if(!gestor.audioSourceEmCena[9].GetComponent<AudioSource>().isPlaying){
         gestor.audioSourceEmCena[9].GetComponent<AudioSource>().Play();
     }


        print("OUTBALL - Bola do espaco saiu no clico2 - não perde a vez - estrategia");
        
         gestor.GetComponent<PhotonView>().RPC("animacaoOutBall", RpcTarget.AllBufferedViaServer, 2, gameObject.name, gestor.jogador);

        playerA = collider.gameObject.GetComponent<bola>().numeroJogador;
        nomeColliderA = gameObject.name;
       if(nomeColliderA == "Quad (1)"){
           posicaoA = new Vector3(collider.contacts[0].point.x, 33.8865f, marcador[0].transform.position.z);
        }else if(nomeColliderA == "Quad (2)"){
            posicaoA = new Vector3(marcador[1].transform.position.x, 33.8865f, collider.contacts[0].point.z);
        }else if(nomeColliderA == "Quad (3)"){
           posicaoA = new Vector3(collider.contacts[0].point.x, 33.8865f, marcador[2].transform.position.z);  
        }else if(nomeColliderA == "Quad (4)"){
             posicaoA = new Vector3(marcador[3].transform.position.x, 33.8865f, collider.contacts[0].point.z);
        }

        analiseDoTipoDeOutBall(0);


        return;      
       
       }

       }

    }

}
