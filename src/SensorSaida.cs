/*
 * Exit sensor of the gate numbered numeroDoGueto. A ball leaving it counts as a pass only if the
 * linked SensorEntrada flag is still set and this gate is the next one in its owner's sequence.
 * Each ball pass also adds PlayFab coins through the PlayFabController found by tag in Start.
 * Another player's ball updates and broadcasts the team totals, while the local player's own ball
 * goes through gestor.pontuacaoGeral instead.
 */
using Photon.Pun;
using UnityEngine;

public class SensorSaida : MonoBehaviour
{
   public ParticleSystem pt_Play;
   public ParticleSystem pt_Play_Two;

   public Anim_Gestor chamds;

   public SensorEntrada entrada;

   public int numeroDoGueto;

   public Gestor gestor;

   public bool mesmoTime;

   public GameObject PlayFabController;

    public void Start()
    {
        PlayFabController = GameObject.FindGameObjectWithTag("PlayFabController");
    }


    public void InserindoPontosNoPLayFab(int valor){

        PlayFabController.GetComponent<PlayFabController>().moedas += valor;
        PlayFabController.GetComponent<PlayFabController>().SetStats();
    }

    public void OnTriggerEnter(Collider collider)
    {   
        // Only balls pass a gate: other colliders (a club, a player) are not checked further.
        if (!collider.CompareTag("Bola")) return;
        // A scoring pass of a ball other than the local player's gives 150 coins; any pass of the
        // local player's own ball gives 70.
        if(collider.gameObject.name != gestor.bolas[gestor.jogador].gameObject.name){
        // Range(0, 4) yields 0 to 3, so the cheer plays on about half the passes and never over
        // itself.
        int rng = Random.Range(0, 4);

        if(rng == 0 || rng == 2){
        if(!gestor.audioSourceEmCena[25].GetComponent<AudioSource>().isPlaying){
         gestor.audioSourceEmCena[25].GetComponent<AudioSource>().Play(); }
        }
        
        print("entrada.ativacaoDoSensor:"+entrada.ativacaoDoSensor);
        print("já pode passar pelo gueto:" + (gestor.pontuacaoUsuario[collider.gameObject.GetComponent<bola>().numeroJogador] + 1));

         pt_Play.Play();
         pt_Play_Two.Play();
        // Separa verificação de qual equipe
      if(collider.CompareTag("Bola") && entrada.ativacaoDoSensor == true && gestor.pontuacaoUsuario[collider.gameObject.GetComponent<bola>().numeroJogador] + 1 == numeroDoGueto )
       {
        print("a1");
        InserindoPontosNoPLayFab(150);
         pt_Play.Play();
         pt_Play_Two.Play();
          
        gestor.pontuacaoIndividual(collider.GetComponent<bola>().numeroJogador);
   
        
        // Clearing the entry flag keeps one entry from counting for a second exit.
        entrada.ativacaoDoSensor = false;  
      
        //Equipa 0 - soma +1
        
        if(collider.GetComponent<bola>().numeroJogador % 2 == 0){    
        gestor.pontuacaoTime[0] += 1;
        gestor.AnimPassagem_Gueto();
        gestor.GetComponent<PhotonView>().RPC("atualizarPontoGeral", RpcTarget.AllBufferedViaServer, 0, gestor.pontuacaoTime[0]);
        gestor.pontosA_Mesh.text = gestor.pontuacaoTime[0].ToString();
        return;
        }

        //Equipe 1 - soma + 1 
        gestor.pontuacaoTime[1] += 1;
        gestor.AnimPassagem_Gueto();
        gestor.GetComponent<PhotonView>().RPC("atualizarPontoGeral", RpcTarget.AllBufferedViaServer, 1, gestor.pontuacaoTime[1]);
        gestor.pontosB_Mesh.text = gestor.pontuacaoTime[1].ToString();
        
        
       }  
        }else{
       InserindoPontosNoPLayFab(70);
       gestor.cicloOutBall = false;
        print("sensor saida - gol normal"); 
      
        // Here the ball must also not be flagged statusOutBall, and its qtdjogada count rises with
        // each scored pass.
        if(collider.CompareTag("Bola") && entrada.ativacaoDoSensor == true && gestor.pontuacaoUsuario[collider.gameObject.GetComponent<bola>().numeroJogador] + 1 == numeroDoGueto && !collider.GetComponent<bola>().statusOutBall )
       {  
        collider.GetComponent<bola>().qtdjogada++;
        gestor.pontuacaoIndividual(collider.GetComponent<bola>().numeroJogador);
        gestor.pontuacaoGeral();
         
         entrada.ativacaoDoSensor = false;
            pt_Play.Play();
         pt_Play_Two.Play();

        }
       }
    }

}
