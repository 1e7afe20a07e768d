using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// A ball: its team, its number, its strokes and its out-ball and spark state. When the ball in play
/// runs into another ball it has not touched this turn, it earns the spark (Sparking!).
/// </summary>
public class bola : MonoBehaviour
{
    public enum corDoTime { vermelha, branca }

    public corDoTime corTime;
    public int numeroJogador;
    public int qtdjogada;
    public bool statusOutBall;
    public bool statusSpaco;
    public float reposicionamentoBola;
    public Vector3 posicaoInicial;
    public Vector3 posicaoOutBall;
    public Vector3 posicaoAntesDoGoSpaco;
    public string GoOutBall;
    public GameObject GoSpaco;
    public List<string> listaDeBolasEspacadas = new List<string>();
    public string texto;

    Gestor gestor;

    void Start()
    {
        gestor = GameObject.FindGameObjectWithTag("PosicionaCamera").GetComponent<Gestor>();
        posicaoInicial = transform.localPosition;
    }

    void OnCollisionEnter(Collision collision)
    {
        // Só a bola da vez espaca, e cada bola tocada conta uma vez por vez de jogar.
        if (gestor == null || gestor.bolas[gestor.jogador] != gameObject) return;
        GameObject bolaTocada = collision.gameObject;
        if (!bolaTocada.CompareTag("Bola") || listaDeBolasEspacadas.Contains(bolaTocada.name)) return;

        texto = "Sparking!";
        statusSpaco = true;
        qtdjogada += 1;
        GoSpaco = bolaTocada;
        posicaoAntesDoGoSpaco = bolaTocada.transform.localPosition;
        listaDeBolasEspacadas.Add(bolaTocada.name);
        mostrarLegendaInformativa();
    }

    public void mostrarLegendaInformativa()
    {
        gestor.textStatusBall.text = texto;
    }
}
