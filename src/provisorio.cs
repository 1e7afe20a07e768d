/*
 * Drives the pause menu through bool parameters on one Animator. The parameters pausado,
 * Esta_Gerais, Esta_Individuais and Opciones each mark a visible panel. Each button raises the
 * flag of the panel it opens and lowers the one it leaves, and Main_Menu loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Photon.Realtime;


public class Provisorio : MonoBehaviour
{

[SerializeField]
Animator pauses;

[SerializeField]
GameObject sprt_But;

     protected void Update() {

     }    

     public void btn_Pause(){
          pauses.SetBool ("pausado", true);
     }
     public void btn_Despause(){
          // Clears all four panel flags so resuming works from any submenu.
          pauses.SetBool ("pausado", false);
          pauses.SetBool ("Esta_Gerais", false);
          pauses.SetBool ("Esta_Individuais", false);
          pauses.SetBool ("Opciones", false);          
     }
     public void btn_Estatisticas(){
          pauses.SetBool("Esta_Gerais", true);
          pauses.SetBool ("pausado", false);
     }
     
     public void btn_Estat_Voltar(){
          pauses.SetBool("Esta_Gerais", false);
          pauses.SetBool("pausado", true);
     }

     public void btn_Estat_Individuais(){
          pauses.SetBool("Esta_Individuais", true);
          // Going to individual stats leaves pausado as it was, which is already false when coming
          // from general stats.
          pauses.SetBool("Esta_Gerais", false);
     }
     public void btn_saindo_Individuais(){
          pauses.SetBool("Esta_Individuais", false);
          pauses.SetBool("Esta_Gerais", true);
     }
     public void btn_Configuracoes(){
          pauses.SetBool("Opciones", true);
          pauses.SetBool("pausado", false);
     }
     public void btn_Sain_Configuracoes(){
          pauses.SetBool("Opciones", false);
          pauses.SetBool("pausado", true);
     }
     public void Fechar_Tudo(){
          pauses.SetBool("Esta_Gerais", false);
          pauses.SetBool("pausado", false);
          pauses.SetBool("Opciones", false);
          pauses.SetBool("Esta_Individuais", false);
          // Fechar_Esta is raised only here and is lowered nowhere in this class.
          pauses.SetBool("Fechar_Esta", true);
     }


     public void Main_Menu(){


          SceneManager.LoadScene("Menu");
     }

}
