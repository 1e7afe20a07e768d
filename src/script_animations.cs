/*
 * Resets the Animator bools that start the score, notification, out-ball and caption animations
 * back to false, so each can fire again. The last two methods find their targets by tag on every
 * call.
 */
using UnityEngine;

public class script_animations : MonoBehaviour
{
    public Gestor gestor;
    public void desligaAnimacaoDaPontuacao()
    {
        gestor.pontos.SetBool("Mostra_Pontos", false);
        gestor.notifica_Gueto.SetBool("Evento", false);

    }
    public void desligaAnimacaoOutBallESpark()
    {
        GameObject.FindGameObjectWithTag("sensorExterno").GetComponent<OutBall>().OutBal.SetBool("Evento", false);
    }

    public void desligaAnimacaoLegendaGeral()
    {
        GameObject.FindGameObjectWithTag("goLegendaGeral").GetComponent<Animator>().SetBool("Evento", false);
    }
}
