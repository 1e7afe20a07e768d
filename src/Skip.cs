using UnityEngine;
using UnityEngine.Playables;
/// <summary>
/// Jumps the intro timeline forward and turns on the game manager.
/// </summary>
public class Skip : MonoBehaviour
{
    [SerializeField]
    GameObject button;

    public Gestor gestor;

    // Start is called before the first frame update
     void Start()
    {
      PlayableDirector pause =button.GetComponent<PlayableDirector>();  

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void skip_Btn(){
        PlayableDirector pause =button.GetComponent<PlayableDirector>();
        // Moves the timeline straight to 40.5 seconds; the Gestor starts only once this button is
        // pressed.
        pause.time = 40.5;
        gestor.enabled = true;
    }

}
