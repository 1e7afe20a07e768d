/*
 * Scores a ball that hits this pin in order. If the ball owner's score is one below numeroDoGueto,
 * the ball is stopped, marked out and moved to a parking spot. Gestor then updates the individual
 * and overall scores.
 */
using UnityEngine;



public class script_pino : MonoBehaviour
{
    public int numeroDoGueto;
    public Gestor gestor;
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Bola"))
        {
            // Example: with a score of 2, only the pin with numeroDoGueto 3 counts, and hitting
            // any other pin does nothing.
            if (gestor.pontuacaoUsuario[collision.gameObject.GetComponent<bola>().numeroJogador] + 1 == numeroDoGueto) {
                // qtdjogada is cleared on the current player's ball, not the colliding one.
                gestor.bolas[gestor.jogador].GetComponent<bola>().qtdjogada = 0;
                collision.gameObject.GetComponent<bola>().statusOutBall = true;
                // Each scored pin adds 0.15 to this ball's parking x. A ball starting at 0 parks
                // at 0.15, then at 0.3 after its next scored pin.
                collision.gameObject.GetComponent<bola>().reposicionamentoBola += 0.15f;
                collision.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                collision.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
                collision.gameObject.GetComponent<Rigidbody>().isKinematic = false;
                collision.gameObject.transform.localPosition = new Vector3(collision.gameObject.GetComponent<bola>().reposicionamentoBola, 33.8879f, -28.68f);
                collision.gameObject.GetComponent<bola>().posicaoOutBall = new Vector3(collision.gameObject.GetComponent<bola>().reposicionamentoBola, 33.8879f, -28.68f);
                gestor.pontuacaoIndividual(collision.gameObject.GetComponent<bola>().numeroJogador);                
                gestor.pontuacaoGeral();
            }
        }
    }
}
