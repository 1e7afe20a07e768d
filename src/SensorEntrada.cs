/*
 * Entry sensor of a gate: a ball tagged Bola that enters sets ativacaoDoSensor, and Update clears
 * it once two seconds pass, so SensorSaida only scores passes completed within that window.
 */
using UnityEngine;

public class SensorEntrada : MonoBehaviour
{
    [SerializeField]
    Anim_Gestor normalized_Anim_Juiz;

    public bool ativacaoDoSensor = false;
    public float timerVerificacao = 0;


     private void Update() {
        if(ativacaoDoSensor && Time.time > timerVerificacao){
          ativacaoDoSensor = false;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        print("colidiu com sensonr de entrada:" + other.gameObject.name);
       if(other.CompareTag("Bola"))
        {
               ativacaoDoSensor = true;           
               timerVerificacao = Time.time + 2f;          
        }

    } 

}
