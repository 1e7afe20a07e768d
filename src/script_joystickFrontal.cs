using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shot control: press, pull back and release to hit the ball along the camera's heading, turned by
/// the pointer's sideways move when tipoJoystick is "lateralizado". After a spark it sends the
/// touched ball instead, with no stroke used, and the spark cycle ends.
/// </summary>
public class script_joystickFrontal : MonoBehaviour
{
    public static string tipoJoystick;

    public List<SpriteRenderer> spriteRendererEmCena = new List<SpriteRenderer>();
    public GameObject circuloMarcatorio;
    public GameObject prefabMira;
    public GameObject prefabTaco;
    public GameObject mira;
    public GameObject tacoIntanciado;
    public LineRenderer lineRenderer;
    public bool clickEmDrag;
    public Gestor gestor;
    public float forcaPorImpulso = 0.05f;
    Vector3 pointClick1, pointClick2;
    float desvio;

    private void FixedUpdate()
    {
        if (!clickEmDrag)
        {
            return;
        }

        pointClick2 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        // Puxar para baixo arma a tacada; com o mouse invertido, empurrar para cima.
        float puxada = script_joystick.tipoInversaoMouse ? pointClick2.y - pointClick1.y : pointClick1.y - pointClick2.y;
        gestor.impulso = Mathf.Clamp(puxada, 0, script_menuJogo.posicaoMaximaRelacaoMouseBolaEixoY);
        // Lateralizado: a tacada, e a mira com ela, vira para o lado em que o ponteiro andou, pelo
        // angulo do movimento com a vertical; reto: segue a direcao da vista.
        desvio = tipoJoystick == "lateralizado"
            ? Mathf.Atan2(pointClick2.x - pointClick1.x, Mathf.Abs(pointClick2.y - pointClick1.y)) * Mathf.Rad2Deg
            : 0;
        mira.transform.localRotation = Quaternion.Euler(0, desvio, 0);

        // O taco recua e a linha de mira cresce com a forca.
        tacoIntanciado.transform.localPosition = new Vector3(0, 0, -gestor.impulso * 0.001f);
        lineRenderer.transform.localScale = new Vector3(1, 1, 1 + gestor.impulso * 0.01f * (1 + script_joystick.velocidadeDoLineRender));
    }

    private void OnMouseDown()
    {
        if (!enabled || !gestor.jogadaLiberada)
        {
            return;
        }

        clickEmDrag = true;
        gestor.tipoMovimento = 3;
        pointClick1 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        mira = Instantiate(prefabMira, gestor.posicionaCamera.transform);
        lineRenderer = mira.GetComponent<script_estiloLineRender>().lineRenderer;
        tacoIntanciado = Instantiate(prefabTaco, mira.transform);
        gestor.existenciaLineRenderer = true;
    }

    private void OnMouseUp()
    {
        if (!clickEmDrag)
        {
            return;
        }

        if (gestor.impulso > 0)
        {
            Vector3 direcao = Quaternion.Euler(0, desvio, 0) * gestor.posicionaCamera.transform.forward;
            direcao = new Vector3(direcao.x, 0, direcao.z).normalized * gestor.impulso * forcaPorImpulso;
            bola bolaDaVez = gestor.bolas[gestor.jogador].GetComponent<bola>();

            bool tacadaDeSpark = bolaDaVez.statusSpaco && gestor.cicloSpaco;
            if (tacadaDeSpark)
            {
                // Tacada de spark: sai a bola tocada, sem gastar jogada (o toque ja deu uma).
                bolaDaVez.GoSpaco.transform.parent = gestor.GoJogadores.transform;
                bolaDaVez.GoSpaco.GetComponent<Rigidbody>().velocity = direcao;
                gestor.chutouEmEspaco = true;
                gestor.cicloSpaco = false;
            }
            else
            {
                // O controle lateral deixa a bola cinematica; sem isso ela nao guardaria a velocidade.
                Rigidbody corpo = bolaDaVez.GetComponent<Rigidbody>();
                corpo.isKinematic = false;
                corpo.velocity = direcao;
                bolaDaVez.qtdjogada -= 1;
            }

            gestor.jogadaLiberada = false;
            gestor.verificacaoSensoresInternos();
            gestor.verificacaoAposCadaJogada = true;
            gestor.gameObjectEmCena[2].SetActive(true);
            gestor.gameObjectEmCena[3].SetActive(true);
            gestor.gameObjectEmCena[3].GetComponent<script_movimentacaoCamera>().verificarModalidade();
            if (tacadaDeSpark)
            {
                // A camera de chute segue a bola tocada; so entao o spark termina.
                gestor.analisarDadosFinalDeJogada();
            }
            foreach (SpriteRenderer s in spriteRendererEmCena)
            {
                s.enabled = false;
            }
        }

        Destroy(mira);
        gestor.existenciaLineRenderer = false;
        gestor.impulso = 0;
        gestor.tipoMovimento = 0;
        clickEmDrag = false;
    }
}
