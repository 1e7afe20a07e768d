using Photon.Pun;
using TMPro;
using UnityEngine;

/// <summary>
/// Match clock and match end: runs Gestor.tempoTotal down while the match goes on, and ends the
/// match when a team has all five balls at 4 points or when the clock is out; a win shows the
/// victory picture.
/// </summary>
public class script_tempo : MonoBehaviour
{
    public Gestor gestor;
    public script_gestorDoMultiplayer gestorDoMultiplayer;
    public bool partidaEncerrada;

    void Start()
    {
        gestor = GetComponent<Gestor>();
        gestorDoMultiplayer = GetComponent<script_gestorDoMultiplayer>();
    }

    void Update()
    {
        if (!gestor.partidaIniciada || partidaEncerrada || gestor.tempoTotal <= 0)
        {
            return;
        }

        gestor.tempoTotal = Mathf.Clamp(gestor.tempoTotal - Time.deltaTime, 0, 1800);
        int _minutos = (int)gestor.tempoTotal / 60;
        int _segundos = (int)gestor.tempoTotal % 60;
        gestor.TempoMesh.text = _minutos.ToString("00") + ":" + _segundos.ToString("00");

        if (gestor.tempoTotal <= 0)
        {
            verificandoCondicaoDeVitoria();
        }
    }

    public void verificandoCondicaoDeVitoria()
    {
        if (partidaEncerrada)
        {
            return;
        }

        // Time 0 joga com as bolas de numeroJogador par (jogador 1), time 1 com as impares (jogador 2).
        int[] agaris = new int[2];
        foreach (GameObject item in gestor.bolas)
        {
            int numero = item.GetComponent<bola>().numeroJogador;
            if (gestor.pontuacaoUsuario[numero] >= 4)
            {
                agaris[numero % 2]++;
            }
        }

        int vencedor;
        if (agaris[0] == 5 || agaris[1] == 5)
        {
            vencedor = agaris[0] == 5 ? 0 : 1;
        }
        else if (gestor.tempoTotal <= 0)
        {
            vencedor = gestor.pontuacaoTime[0] > gestor.pontuacaoTime[1] ? 0 : gestor.pontuacaoTime[1] > gestor.pontuacaoTime[0] ? 1 : -1;
        }
        else
        {
            return;
        }

        partidaEncerrada = true;
        int meuTime = PhotonNetwork.LocalPlayer.ActorNumber == 1 ? 0 : 1;
        string resultado = vencedor == -1 ? "EMPATE" : vencedor == meuTime ? "VOCE VENCEU" : "VOCE PERDEU";
        gestorDoMultiplayer.gameObjectEmCena[6].GetComponent<TextMeshPro>().text = resultado;
        if (resultado == "VOCE VENCEU")
        {
            gestorDoMultiplayer.gameObjectEmCena[7].GetComponent<SpriteRenderer>().sprite = gestorDoMultiplayer.spriteEmCena[0];
        }
        print("fim da partida: " + resultado);
        gestorDoMultiplayer.AtivandoPainelAviso();
    }
}
