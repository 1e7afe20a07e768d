/*
 * Loads the game settings from PlayerPrefs on start and writes each change back to PlayerPrefs and
 * to the static fields that the gameplay scripts read. Start picks platform values from the first
 * character of SystemInfo.operatingSystem, restores joystick type, play time and mouse inversion,
 * and ticks the matching toggles. The toggle and slider callbacks read the selected control and
 * save it, and retornarConfiguracaoPadrao resets everything. Play time reaches the match through
 * the Gestor on gameObjectEmCena[5].
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using UnityEngine.SceneManagement;
public class script_menuJogo : MonoBehaviour
{

    public List<GameObject> gameObjectEmCena = new List<GameObject>();
    public List<Toggle> toggleEmCena1 = new List<Toggle>();
    public List<Toggle> toggleEmCena2 = new List<Toggle>();
    public List<Toggle> toggleEmCena3 = new List<Toggle>();
    RaycastHit hit;
    GameObject objetoSelecionado;
    string painelSelecionado;
    public Camera cameraHud;

    public string sistemaOperacional;
    public GameObject legendasistemaOperacional;

    /// <summary>
    /// This field is static, so other scripts can read the limit without a reference. Start sets it
    /// to 380 or 155 from the operating-system check.
    /// </summary>
    public static float posicaoMaximaRelacaoMouseBolaEixoY;
    void Start()
    {
        sistemaOperacional = SystemInfo.operatingSystem;
        legendasistemaOperacional.GetComponent<TextMeshProUGUI>().text=sistemaOperacional;
        // Strings that start with "A" or "i" get the larger limit, and every other start gets 155.
        if (sistemaOperacional[0].ToString() == "A" || sistemaOperacional[0].ToString() == "i")
        {
            posicaoMaximaRelacaoMouseBolaEixoY = 380;
        }
        else {
            posicaoMaximaRelacaoMouseBolaEixoY = 155;
        }
        if (PlayerPrefs.HasKey("tipoJoystick"))
        {
            // A saved value other than "reto" ticks the second toggle, but the static field still
            // gets the saved string unchanged.
            if (PlayerPrefs.GetString("tipoJoystick") == "reto")
            {
                toggleEmCena3[0].GetComponent<Toggle>().isOn = true;
               
            }
            else
            {
                toggleEmCena3[1].GetComponent<Toggle>().isOn = true;
            } 
            script_joystickFrontal.tipoJoystick = PlayerPrefs.GetString("tipoJoystick");

        }
        else {
            PlayerPrefs.SetString("tipoJoystick", "lateralizado");
            toggleEmCena3[1].GetComponent<Toggle>().isOn = true;
            script_joystickFrontal.tipoJoystick = "lateralizado";
        }
        // The saved time sets both the remaining and the total time on Gestor. Only 10, 20 and 30
        // tick a toggle, so any other value, such as 40, is applied without changing a toggle.
        if (PlayerPrefs.HasKey("tempoTotalDaJogada"))
        {
            print("temmmmmmm:" + PlayerPrefs.GetFloat("tempoTotalDaJogada"));

            gameObjectEmCena[5].GetComponent<Gestor>().tempoRestanteDaJogada = PlayerPrefs.GetFloat("tempoTotalDaJogada");
            gameObjectEmCena[5].GetComponent<Gestor>().tempoTotalDaJogada = PlayerPrefs.GetFloat("tempoTotalDaJogada");


            print("tempoTotalDaJogada:" + PlayerPrefs.GetFloat("tempoTotalDaJogada"));
            if (PlayerPrefs.GetFloat("tempoTotalDaJogada") == 10)
            {
              
                toggleEmCena1[0].GetComponent<Toggle>().isOn = true;
            }
            else if (PlayerPrefs.GetFloat("tempoTotalDaJogada") == 20)
            {
              
                toggleEmCena1[1].GetComponent<Toggle>().isOn = true;
            }
            else if (PlayerPrefs.GetFloat("tempoTotalDaJogada") == 30)
            {

                toggleEmCena1[2].GetComponent<Toggle>().isOn = true;
            }
        }
        else
        {
            // With no saved time the match runs 40. The toggle at index 2 is ticked, which is the
            // same toggle a saved 30 ticks.
            gameObjectEmCena[5].GetComponent<Gestor>().tempoRestanteDaJogada = 40;
            gameObjectEmCena[5].GetComponent<Gestor>().tempoTotalDaJogada = 40;
            toggleEmCena1[2].GetComponent<Toggle>().isOn = true;
        }
        // A saved string that is neither "normal" nor "invertido" leaves tipoInversaoMouse and the
        // toggles unchanged.
        if (PlayerPrefs.HasKey("TipoInversaoMouse"))
        {
            if (PlayerPrefs.GetString("TipoInversaoMouse") == "normal")
            {
                script_joystick.tipoInversaoMouse = false;
                toggleEmCena2[1].GetComponent<Toggle>().isOn = true;
            }
            else if (PlayerPrefs.GetString("TipoInversaoMouse") == "invertido")
            {
                script_joystick.tipoInversaoMouse = true;
                toggleEmCena2[0].GetComponent<Toggle>().isOn = true;
            }
        }
        else {
            // With no saved preference the mouse is inverted, and the "invertido" toggle (index 0)
            // shows it.
            script_joystick.tipoInversaoMouse = true;
            toggleEmCena2[0].GetComponent<Toggle>().isOn = true;
        }

        // Every Start overwrites the world rotation speed with the platform value, so a slider
        // value saved earlier under that key is not restored.
        if (sistemaOperacional[0].ToString() == "A" || sistemaOperacional[0].ToString() == "i")
        {
            PlayerPrefs.SetFloat("velocidadeDeRotacaoDoMundo",270);
            script_movimentoGiroCampo.velocidadeDeRotacaoDoMundo = 270;
        }
        else
        {
            script_movimentoGiroCampo.velocidadeDeRotacaoDoMundo = 2700;
            PlayerPrefs.SetFloat("velocidadeDeRotacaoDoMundo", 2700);
        }
    }


    private void Update()
    {
        // Delete wipes all saved settings, but the values already applied in this scene stay until
        // the next Start reads the cleared prefs.
        if (Input.GetKeyDown(KeyCode.Delete)){
            PlayerPrefs.DeleteAll();
            print("PlayerPrefs.DeleteAll");
        }
    }


    /// <summary>
    /// Both branches reset the same joystick, time and inversion defaults. They differ only in
    /// world rotation speed: 200 on the "A"/"i" branch and 2700 otherwise.
    /// </summary>
    public void retornarConfiguracaoPadrao() {
        print("restaurar padrao");
        if (sistemaOperacional[0].ToString() == "A" || sistemaOperacional[0].ToString() == "i")
        {
            PlayerPrefs.SetString("tipoJoystick", "lateralizado");
            toggleEmCena3[1].GetComponent<Toggle>().isOn = true;
            script_joystickFrontal.tipoJoystick = "lateralizado";
            PlayerPrefs.SetFloat("tempoTotalDaJogada", 40);
            toggleEmCena1[2].GetComponent<Toggle>().isOn = true;
            gameObjectEmCena[5].GetComponent<Gestor>().tempoRestanteDaJogada = 40;
            gameObjectEmCena[5].GetComponent<Gestor>().tempoTotalDaJogada = 40;
            PlayerPrefs.SetString("TipoInversaoMouse", "normal");
            script_joystick.tipoInversaoMouse = false;
            toggleEmCena2[1].GetComponent<Toggle>().isOn = true;

            PlayerPrefs.SetFloat("velocidadeDeRotacaoDoMundo", 200);
            script_movimentoGiroCampo.velocidadeDeRotacaoDoMundo = 200;
            print("mobile");
        }
        else
        {
            PlayerPrefs.SetString("tipoJoystick", "lateralizado");
            toggleEmCena3[1].GetComponent<Toggle>().isOn = true;
            script_joystickFrontal.tipoJoystick = "lateralizado";
            PlayerPrefs.SetFloat("tempoTotalDaJogada", 40);
            toggleEmCena1[2].GetComponent<Toggle>().isOn = true;
            gameObjectEmCena[5].GetComponent<Gestor>().tempoRestanteDaJogada = 40;
            gameObjectEmCena[5].GetComponent<Gestor>().tempoTotalDaJogada = 40;
            PlayerPrefs.SetString("TipoInversaoMouse", "normal");
            script_joystick.tipoInversaoMouse = false;
            toggleEmCena2[1].GetComponent<Toggle>().isOn = true;

            PlayerPrefs.SetFloat("velocidadeDeRotacaoDoMundo", 2700);
            script_movimentoGiroCampo.velocidadeDeRotacaoDoMundo = 2700;
            print("pc");
        }
    }
   
    public void voltarParaMenuInicial()
    {
        // Loading build index 0 discards this scene's objects, so the settings carry over only
        // through PlayerPrefs and the static fields.
        SceneManager.LoadScene(0);
    }


    /// <summary>
    /// The ticked toggle's Label text is parsed as the time, so each label must be an integer
    /// string, or int.Parse throws FormatException. If several toggles are on, the last one in the
    /// list wins.
    /// </summary>
    public void alterarValorDoToggleTempoDaJogada() {
        foreach(Toggle t in toggleEmCena1){
            if (t.isOn) {

              
                gameObjectEmCena[5].GetComponent<Gestor>().tempoRestanteDaJogada = int.Parse(t.transform.Find("Label").GetComponent<Text>().text);
                gameObjectEmCena[5].GetComponent<Gestor>().tempoTotalDaJogada = int.Parse(t.transform.Find("Label").GetComponent<Text>().text);

                PlayerPrefs.SetFloat("tempoTotalDaJogada", int.Parse(t.transform.Find("Label").GetComponent<Text>().text));
                print("item toggle:"+ int.Parse(t.transform.Find("Label").GetComponent<Text>().text));

                print("prefs:" + PlayerPrefs.GetFloat("tempoTotalDaJogada"));

            }
        }
    }
    /// <summary>
    /// The label text itself is saved as the preference, so labels must read exactly "normal" or
    /// "invertido" for Start to restore them.
    /// </summary>
    public void alterarValorDoToggleTipoInversaoMouse()
    {
        foreach (Toggle t in toggleEmCena2)
        {
            if (t.isOn)
            {
                PlayerPrefs.SetString("TipoInversaoMouse", t.transform.Find("Label").GetComponent<Text>().text);
                if (t.transform.Find("Label").GetComponent<Text>().text == "normal")
                {
                    script_joystick.tipoInversaoMouse = false;
                    toggleEmCena2[1].GetComponent<Toggle>().isOn = true;
                }
                else if (t.transform.Find("Label").GetComponent<Text>().text == "invertido")
                {
                    script_joystick.tipoInversaoMouse = true;
                    toggleEmCena2[0].GetComponent<Toggle>().isOn = true;
                }


            }
        }
    }
    public void alterarValorDoToggleTipoJoystick()
    {
        foreach (Toggle t in toggleEmCena3)
        {
            if (t.isOn)
            {
                // As with the inversion toggles, the label is saved as written and must be "reto"
                // or "lateralizado" to be recognised.
                PlayerPrefs.SetString("tipoJoystick", t.transform.Find("Label").GetComponent<Text>().text);
                if (t.transform.Find("Label").GetComponent<Text>().text == "reto")
                {
                    script_joystickFrontal.tipoJoystick = "reto";
                    toggleEmCena3[0].GetComponent<Toggle>().isOn = true;
                }
                else if (t.transform.Find("Label").GetComponent<Text>().text == "lateralizado")
                {
                    script_joystickFrontal.tipoJoystick ="lateralizado";
                    toggleEmCena3[1].GetComponent<Toggle>().isOn = true;
                }


            }
        }
    }
    public void alterarValorDoSlideBarvelocidadeDoLineRender()
    {
        // The slider value is multiplied by 10, so 0.5 becomes 5, both for script_joystick and for
        // the saved key. Start never reads this key back.
        script_joystick.velocidadeDoLineRender = gameObjectEmCena[6].GetComponent<Slider>().value*10;
        PlayerPrefs.SetFloat("velocidadeDoLineRender", gameObjectEmCena[6].GetComponent<Slider>().value * 10);
    }
    public void alterarValorDoSlideBarvelocidadeDoMundo()
    {
        // This slider value is used without scaling, and the next Start replaces the saved value
        // with the platform default.
        PlayerPrefs.SetFloat("velocidadeDeRotacaoDoMundo", gameObjectEmCena[8].GetComponent<Slider>().value);
        script_movimentoGiroCampo.velocidadeDeRotacaoDoMundo = gameObjectEmCena[8].GetComponent<Slider>().value;
    }
}
