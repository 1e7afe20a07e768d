/*
 * Walks an animated character through the targets waypoints in order, turning toward each one and
 * moving to it at speed, until it reaches ultima_posi. There it stops walking and turns to face
 * alvocentral. Every two seconds random picks a new idle variant, which Update writes into the
 * Parado parameter every frame.
 */
using UnityEngine;

public class MoverParaPosicao : MonoBehaviour
{
   public Transform[] targets;

   public float speed;
   Animator animator;

   public Transform ultima_posi;

   public Transform proxima_posi;

   bool trava;

   public int x;
  private int aleatorizar;
  public GameObject alvocentral; 
  private Quaternion targetRotate;




    // Start is called before the first frame update
    void Start()
    {
        animator = gameObject.GetComponent<Animator>();

        proxima_posi = targets[x];
        animator.SetBool("Andando", true);

        InvokeRepeating("random", 2.0f, 2.0f);

        


    }

    // Update is called once per frame
    void Update()
    {
     if(!trava){

     targetRotate = Quaternion.LookRotation(targets[x].transform.position - transform.position);
     // Slerp by speed * deltaTime covers a fraction of the remaining turn each frame, so the turn
     // eases out rather than taking a fixed time.
     transform.rotation = Quaternion.Slerp(transform.rotation, targetRotate, speed * Time.deltaTime);

        float step = speed * Time.deltaTime;
        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, targets[x].position, step);

      // Within 0.001 the waypoint counts as reached, and the next index becomes the target from
      // the following frame.
      if(Vector3.Distance(gameObject.transform.position, targets[x].position)<0.001f)
      {
        x++;
      }

       if(Vector3.Distance(gameObject.transform.position, ultima_posi.position)<0.001f)
      {
         trava = true;
        animator.SetBool("Andando", false);
      }



     }
        

       if(trava && Vector3.Distance(gameObject.transform.position, ultima_posi.position)<0.001f){
       Quaternion targetRotate = Quaternion.LookRotation(alvocentral.transform.position - transform.position);

      transform.rotation = Quaternion.Slerp(transform.rotation, targetRotate, speed * Time.deltaTime);
       }
        animator.SetInteger("Parado", aleatorizar);


    }

    public int random(){
        // The integer Range excludes its upper bound, so the values run from 0 to 4.
        aleatorizar = Random.Range(0, 5);
      
        return aleatorizar;
    }


}
