/*
 * Shows a loading canvas and loads the scene named in cena_Game asynchronously, driving a fill bar
 * and a percentage text from the load progress until the scene activates.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
public class Load_Level:MonoBehaviour
{
   [Header("Nome da cena pra carregar!")]
    public string cena_Game;
     [SerializeField]
     int progresso_Loading;
      [SerializeField]
      Image img_Fill;
      [SerializeField]
      GameObject loading_Canvas;
      [SerializeField]
      TextMeshProUGUI progress_Text;
      public void corroutine(){
       
       StartCoroutine(Carrega_Cena(cena_Game));

      }   

      private IEnumerator Carrega_Cena(string nomeDaCena)
      {
          loading_Canvas.SetActive(true);
          AsyncOperation loading = SceneManager.LoadSceneAsync(nomeDaCena);
          loading.allowSceneActivation = false;
          while(!loading.isDone){

            img_Fill.fillAmount = loading.progress;

            // The 00% format scales by 100 and pads to two digits: 0.05 shows as 05% and 0.9 as
            // 90%.
            progress_Text.text = loading.progress.ToString("00%");

            // While activation is held back, Unity stops progress at 0.9; at that point the bar is
            // filled and activation is released so isDone can turn true.
            if(loading.progress == 0.9f){
                img_Fill.fillAmount = 1f;

                loading.allowSceneActivation = true;
                
            }
              yield return null;

          }
         
      }

}
