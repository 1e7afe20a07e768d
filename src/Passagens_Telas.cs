/*
 * Runs a menu's panel changes, a camera slide and a twelve-item picker. Each X_Tela method tweens
 * main_Menu off one edge and tweens the target panel to anchored position (0, 0), and its Back
 * method reverses the pair. Play sets rectsPlay, so Update slides Main_Camera's viewport right
 * each frame and calls Play again until the offset reaches 2, which drops the camera's depth to
 * -1. Home clears the flag and restores the viewport, the depth and the animator's "home" flag.
 * Each Selecionar_Taco_N enlarges item N and sends the other eleven back to cells of a 3 by 4
 * grid, and Back_Buy_Main sends all twelve back.
 */
using DG.Tweening.Core.Easing;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.Events;

public class Passagens_Telas : MonoBehaviour
{
	/// <summary>
	/// Main panel: every X_Tela method tweens it off one edge, and every Back method tweens it back
	/// to anchored position (0, 0).
	/// </summary>
	public RectTransform main_Menu;
	public RectTransform buy;  
	public RectTransform clan;
	public RectTransform amigos;
    public RectTransform configurations;
	/// <summary>
	/// Update slides this camera's viewport to the right, and Play and Home switch its depth
	/// between -1 and 2.
	/// </summary>
	public Camera Main_Camera;
	/// <summary>
	/// Viewport x offset of Main_Camera. Update advances it from 0 toward 2 while rectsPlay is set,
	/// and Home resets it to 0.
	/// </summary>
	public float recting;
	/// <summary>
	/// Set by Play and cleared by Home; while it is true, Update advances the slide and calls Play
	/// every frame.
	/// </summary>
	public bool rectsPlay;
	public bool NOrectsPlay;
	/// <summary>
	/// The bool parameter "home" is true at start and after Home, and false after Play.
	/// </summary>
	public Animator home;
	
	/// <summary>
	/// The twelve RectTransforms tweened by the picker; the Selecionado objects below are the ones
	/// that get reparented.
	/// </summary>
	[Header("Variaveis de transformação para a seleção de tacos!")]
	[Space(10)]
	public RectTransform taco_1;
	[Header("Variaveis de transformação para a seleção de tacos!")]
	[Space(10)]
	public RectTransform taco_2;
	[Header("Variaveis de transformação para a seleção de tacos!")]
	[Space(10)]
	public RectTransform taco_3;
	[Header("Variaveis de transformação para a seleção de tacos!")]
	[Space(10)]
	public RectTransform taco_4;
	[Header("Variaveis de transformação para a seleção de tacos!")]
	[Space(10)]
	public RectTransform taco_5;
	[Header("Variaveis de transformação para a seleção de tacos!")]
	[Space(10)]
	public RectTransform taco_6;
	[Header("Variaveis de transformação para a seleção de tacos!")]
	[Space(10)]
	public RectTransform taco_7;
	[Header("Variaveis de transformação para a seleção de tacos!")]
	[Space(10)]
	public RectTransform taco_8;
	[Header("Variaveis de transformação para a seleção de tacos!")]
	[Space(10)]
	public RectTransform taco_9;
	[Header("Variaveis de transformação para a seleção de tacos!")]
	[Space(10)]
	public RectTransform taco_10;
	[Header("Variaveis de transformação para a seleção de tacos!")]
	[Space(10)]
	public RectTransform taco_11;
	[Header("Variaveis de transformação para a seleção de tacos!")]
	[Space(10)]
	public RectTransform taco_12;
	/// <summary>
	/// Each Selecionar sets this true and each Dselecionar sets it false. Every Selecionar resets
	/// eleven others right after setting it, so it always ends false.
	/// </summary>
	private bool tem_Selecao;
	public script_conexaoPhoton conexaoPhoton;


	/// <summary>
	/// Objects moved under Objeto_Selecionado on selection and back under Content_Selecao on
	/// deselection, paired with the taco_N of the same number.
	/// </summary>
	public GameObject taco_1_Selecionado;
	public GameObject taco_2_Selecionado;
	public GameObject taco_3_Selecionado;
	public GameObject taco_4_Selecionado;
	public GameObject taco_5_Selecionado;
	public GameObject taco_6_Selecionado;
	public GameObject taco_7_Selecionado;
	public GameObject taco_8_Selecionado;
	public GameObject taco_9_Selecionado;
	public GameObject taco_10_Selecionado;
	public GameObject taco_11_Selecionado;
	public GameObject taco_12_Selecionado;



	/// <summary>
	/// Parent that every Dselecionar returns its object to.
	/// </summary>
	public GameObject Content_Selecao;
	

	void Start()
    {
		// Starts the animator in its home state; Play and Home toggle the same parameter.
		home.SetBool("home", true);
	}

    void Update()
    {
		if (rectsPlay)
		{
			// The offset grows by 1.8 per second, so it reaches 2 after about 1.1 s (about 67
			// frames at 60 fps). An x of 1 or more puts the viewport wholly to the right of the
			// screen.
			if(recting < 2)
            {
                recting += Time.deltaTime * 1.8f;
                Main_Camera.rect = new Rect(recting, 0, 1, 1);
            }
			// Called every frame while rectsPlay is set; the depth drop inside it only happens
			// once recting has reached 2.
			Play();
		}

	}

	/// <summary>
	/// Application.Quit has no effect in the Editor; Exit_Game does the same.
	/// </summary>
	public void closeApp()
    {
        Application.Quit();
	}

	public void Play()
    {
        // Enables the objects at indices 17 and 21 of conexaoPhoton's GameObjecEmCena collection;
        // Update repeats this every frame while the slide runs.
        conexaoPhoton.GameObjecEmCena[17].SetActive(true);
        conexaoPhoton.GameObjecEmCena[21].SetActive(true);
        home.SetBool("home", false);

        rectsPlay = true;

        // The camera goes to depth -1, behind cameras with higher depth, only once Update has
        // pushed recting to 2. A first call from a button skips this unless recting is already 2.
        if (recting >= 2)
        {
            Main_Camera.depth = -1f;
        }
	}

    public void Home()
    {
        // Disables index 7 and enables indices 21 and 18 in the same collection that Play uses.
        conexaoPhoton.GameObjecEmCena[7].SetActive(false);
        conexaoPhoton.GameObjecEmCena[21].SetActive(true);
        conexaoPhoton.GameObjecEmCena[18].SetActive(true);

        home.SetBool("home", true);
        rectsPlay = false;

        // Resetting recting, the viewport and the depth together undoes Play. Update stops sliding
        // because rectsPlay is now false, and depth 2 draws this camera after cameras with lower
        // depth.
        recting = 0;
        Main_Camera.rect = new Rect(0, 0, 1, 1);
        Main_Camera.depth = 2f;
    }



	public void Buy_Tela()
	{
        // The outgoing tween starts at once and the incoming one starts after 0.25 s of a 0.30 s
        // tween, so the two overlap for 0.05 s. Every X_Tela and Back method uses this timing.
        main_Menu.DOAnchorPos(new Vector2(800, 00), 0.30f, false);
		buy.DOAnchorPos(new Vector2(0, 0), 0.30f, false).SetDelay(0.25f);
	}

	public void Back_Buy_Main()
	{
		buy.DOAnchorPos(new Vector2(0, 1200), 0.30f, false);
        main_Menu.DOAnchorPos(new Vector2(0, 0), 0.30f, false).SetDelay(0.25f);

		// Returns all twelve picker items to their grid cells at normal scale, so the buy panel
		// reopens with nothing enlarged.
		Dselecionar_Taco_1();
		Dselecionar_Taco_2();
		Dselecionar_Taco_3();
		Dselecionar_Taco_4();
		Dselecionar_Taco_5();
		Dselecionar_Taco_6();
		Dselecionar_Taco_7();
		Dselecionar_Taco_8();
		Dselecionar_Taco_9();
		Dselecionar_Taco_10();
		Dselecionar_Taco_11();
		Dselecionar_Taco_12();
	}

	public void Clan_Tela()
	{
		// The main panel exits left to x -1800, and Back_Clan_Tela sends the clan panel out to the
		// right, to x 1800.
		main_Menu.DOAnchorPos(new Vector2(-1800, 00), 0.30f, false);
		clan.DOAnchorPos(new Vector2(0, 0), 0.30f, false).SetDelay(0.25f);
	}

	public void Back_Clan_Tela()
	{
		main_Menu.DOAnchorPos(new Vector2(0, 0), 0.30f, false).SetDelay(0.25f);
		clan.DOAnchorPos(new Vector2(1800, 0), 0.30f, false);
	}

	public void Amigos_Tela()
    {
        // The main panel exits along y to 2000; Back_Amigos_Tela sends the amigos panel the other
        // way, to y -2000.
        main_Menu.DOAnchorPos(new Vector2(00, 2000), 0.30f, false);
        amigos.DOAnchorPos(new Vector2(0, 0), 0.30f, false).SetDelay(0.25f);
    }

    public void Back_Amigos_Tela()
    {
        main_Menu.DOAnchorPos(new Vector2(0, 0), 0.30f, false).SetDelay(0.25f);
        amigos.DOAnchorPos(new Vector2(0, -2000), 0.30f, false);
    }

    public void Configurations_Tela()
    {
        // The main panel exits along y to -1900, while Back_Configurations_Tela sends the
        // configurations panel along x to 1900.
        main_Menu.DOAnchorPos(new Vector2(0, -1900), 0.30f, false);
        configurations.DOAnchorPos(new Vector2(0, 0), 0.30f, false).SetDelay(0.25f);
    }

    public void Back_Configurations_Tela()
    {
        main_Menu.DOAnchorPos(new Vector2(0, 0), 0.30f, false).SetDelay(0.25f);
        configurations.DOAnchorPos(new Vector2(1900, 0), 0.30f, false);
    }

    public void Exit_Game()
    {
        Application.Quit();
	}

    /// <summary>
    /// Each Selecionar_Taco_N reparents its item under the object named "Objeto_Selecionado", moves
    /// it to that object's centre, doubles its scale, then resets the other eleven.
    /// </summary>
    public void Selecionar_Taco_1()
    {
        // GameObject.Find searches the scene on each call and returns only an active object with
        // this name; if there is none, reading .transform throws. Setting parent this way keeps
        // the world position.
        taco_1_Selecionado.transform.parent = GameObject.Find("Objeto_Selecionado").transform;
        tem_Selecao = true;
        taco_1.DOAnchorPos(new Vector2(0, 0), 0.30f, false);
        // The Vector2 converts to a Vector3 with z 0, so the z scale tweens to 0 while x and y
        // reach 2; every Dselecionar scales the same way to 1.
        taco_1.DOScale(new Vector2(2, 2), 0.30f);

        // tem_Selecao was set just above, so this branch always runs.
        if(tem_Selecao)
		{
			Dselecionar_Taco_2();
			Dselecionar_Taco_3();
			Dselecionar_Taco_4();
			Dselecionar_Taco_5();
			Dselecionar_Taco_6();
			Dselecionar_Taco_7();
			Dselecionar_Taco_8();
			Dselecionar_Taco_9();
			Dselecionar_Taco_10();
			Dselecionar_Taco_11();
			Dselecionar_Taco_12();
		}
        
    }

    /// <summary>
    /// Returns item 1 to its top-left cell at normal scale. The grid uses x -200, 0 and 200 for
    /// columns and y 250, 0, -250 and -500 for rows, numbered row by row, so item 6 sits at (200,
    /// 0).
    /// </summary>
    public void Dselecionar_Taco_1()
    {
        // Undoes the move into Objeto_Selecionado that Selecionar made.
        taco_1_Selecionado.transform.parent = Content_Selecao.transform;
        taco_1.DOAnchorPos(new Vector2(-200, 250), 0.30f, false);
        taco_1.DOScale(new Vector2(1, 1), 0.30f);
        tem_Selecao = false;
    }

    /// <summary>
    /// Items 2 to 12 repeat item 1's steps and differ only in which item moves and which eleven are
    /// reset.
    /// </summary>
    public void Selecionar_Taco_2()
    {
		taco_2_Selecionado.transform.parent = GameObject.Find("Objeto_Selecionado").transform;
		tem_Selecao = true;
		taco_2.DOAnchorPos(new Vector2(0, 0), 0.30f, false);
		taco_2.DOScale(new Vector2(2, 2), 0.30f);

		if (tem_Selecao)
		{
			Dselecionar_Taco_1();
			Dselecionar_Taco_3();
			Dselecionar_Taco_4();
			Dselecionar_Taco_5();
			Dselecionar_Taco_6();
			Dselecionar_Taco_7();
			Dselecionar_Taco_8();
			Dselecionar_Taco_9();
			Dselecionar_Taco_10();
			Dselecionar_Taco_11();
			Dselecionar_Taco_12();
		}
	}

    public void Dselecionar_Taco_2()
    {
		taco_2_Selecionado.transform.parent = Content_Selecao.transform;
		taco_2.DOAnchorPos(new Vector2(0, 250), 0.30f, false);
		taco_2.DOScale(new Vector2(1, 1), 0.30f);
		tem_Selecao = false;
	}

    public void Selecionar_Taco_3()
    {
		taco_3_Selecionado.transform.parent = GameObject.Find("Objeto_Selecionado").transform;
		tem_Selecao = true;
		taco_3.DOAnchorPos(new Vector2(0, 0), 0.30f, false);
		taco_3.DOScale(new Vector2(2, 2), 0.30f);

		if (tem_Selecao)
		{
			Dselecionar_Taco_1();
			Dselecionar_Taco_2();
			Dselecionar_Taco_4();
			Dselecionar_Taco_5();
			Dselecionar_Taco_6();
			Dselecionar_Taco_7();
			Dselecionar_Taco_8();
			Dselecionar_Taco_9();
			Dselecionar_Taco_10();
			Dselecionar_Taco_11();
			Dselecionar_Taco_12();
		}
	}

    public void Dselecionar_Taco_3()
    {
		taco_3_Selecionado.transform.parent = Content_Selecao.transform;
		taco_3.DOAnchorPos(new Vector2(200, 250), 0.30f, false);
		taco_3.DOScale(new Vector2(1, 1), 0.30f);
		tem_Selecao = false;
	}

    public void Selecionar_Taco_4()
    {
		taco_4_Selecionado.transform.parent = GameObject.Find("Objeto_Selecionado").transform;
		tem_Selecao = true;
		taco_4.DOAnchorPos(new Vector2(0, 0), 0.30f, false);
		taco_4.DOScale(new Vector2(2, 2), 0.30f);

		if (tem_Selecao)
		{
			Dselecionar_Taco_1();
			Dselecionar_Taco_2();
			Dselecionar_Taco_3();
			Dselecionar_Taco_5();
			Dselecionar_Taco_6();
			Dselecionar_Taco_7();
			Dselecionar_Taco_8();
			Dselecionar_Taco_9();
			Dselecionar_Taco_10();
			Dselecionar_Taco_11();
			Dselecionar_Taco_12();
		}
	}

    public void Dselecionar_Taco_4()
    {
		taco_4_Selecionado.transform.parent = Content_Selecao.transform;
		taco_4.DOAnchorPos(new Vector2(-200, 0), 0.30f, false);
		taco_4.DOScale(new Vector2(1, 1), 0.30f);
		tem_Selecao = false;
	}

    public void Selecionar_Taco_5()
    {
		taco_5_Selecionado.transform.parent = GameObject.Find("Objeto_Selecionado").transform;
		tem_Selecao = true;
		taco_5.DOAnchorPos(new Vector2(0, 0), 0.30f, false);
		taco_5.DOScale(new Vector2(2, 2), 0.30f);

		if (tem_Selecao)
		{
			Dselecionar_Taco_1();
			Dselecionar_Taco_2();
			Dselecionar_Taco_3();
			Dselecionar_Taco_4();
			Dselecionar_Taco_6();
			Dselecionar_Taco_7();
			Dselecionar_Taco_8();
			Dselecionar_Taco_9();
			Dselecionar_Taco_10();
			Dselecionar_Taco_11();
			Dselecionar_Taco_12();
		}
	}

    /// <summary>
    /// Both this rest cell and the selected position tween anchoredPosition to (0, 0), so for item
    /// 5 only the parent and the scale differ between the two states.
    /// </summary>
    public void Dselecionar_Taco_5()
    {
		taco_5_Selecionado.transform.parent = Content_Selecao.transform;
		taco_5.DOAnchorPos(new Vector2(0, 0), 0.30f, false);
		taco_5.DOScale(new Vector2(1, 1), 0.30f);
		tem_Selecao = false;
	}

    public void Selecionar_Taco_6()
    {
		taco_6_Selecionado.transform.parent = GameObject.Find("Objeto_Selecionado").transform;
		tem_Selecao = true;
		taco_6.DOAnchorPos(new Vector2(0, 0), 0.30f, false);
		taco_6.DOScale(new Vector2(2, 2), 0.30f);

		if (tem_Selecao)
		{
			Dselecionar_Taco_1();
			Dselecionar_Taco_2();
			Dselecionar_Taco_3();
			Dselecionar_Taco_4();
			Dselecionar_Taco_5();
			Dselecionar_Taco_7();
			Dselecionar_Taco_8();
			Dselecionar_Taco_9();
			Dselecionar_Taco_10();
			Dselecionar_Taco_11();
			Dselecionar_Taco_12();
		}
	}

    public void Dselecionar_Taco_6()
    {
		taco_6_Selecionado.transform.parent = Content_Selecao.transform;
		taco_6.DOAnchorPos(new Vector2(200, 0), 0.30f, false);
		taco_6.DOScale(new Vector2(1, 1), 0.30f);
		tem_Selecao = false;
	}

    public void Selecionar_Taco_7()
    {
		taco_7_Selecionado.transform.parent = GameObject.Find("Objeto_Selecionado").transform;
		tem_Selecao = true;
		taco_7.DOAnchorPos(new Vector2(0, 0), 0.30f, false);
		taco_7.DOScale(new Vector2(2, 2), 0.30f);

		if (tem_Selecao)
		{
			Dselecionar_Taco_1();
			Dselecionar_Taco_2();
			Dselecionar_Taco_3();
			Dselecionar_Taco_4();
			Dselecionar_Taco_5();
			Dselecionar_Taco_6();
			Dselecionar_Taco_8();
			Dselecionar_Taco_9();
			Dselecionar_Taco_10();
			Dselecionar_Taco_11();
			Dselecionar_Taco_12();
		}
	}

    public void Dselecionar_Taco_7()
    {
		taco_7_Selecionado.transform.parent = Content_Selecao.transform;
		taco_7.DOAnchorPos(new Vector2(-200, -250), 0.30f, false);
		taco_7.DOScale(new Vector2(1, 1), 0.30f);
		tem_Selecao = false;
	}

    public void Selecionar_Taco_8()
    {
		taco_8_Selecionado.transform.parent = GameObject.Find("Objeto_Selecionado").transform;
		tem_Selecao = true;
		taco_8.DOAnchorPos(new Vector2(0, 0), 0.30f, false);
		taco_8.DOScale(new Vector2(2, 2), 0.30f);

		if (tem_Selecao)
		{
			Dselecionar_Taco_1();
			Dselecionar_Taco_2();
			Dselecionar_Taco_3();
			Dselecionar_Taco_4();
			Dselecionar_Taco_5();
			Dselecionar_Taco_6();
			Dselecionar_Taco_7();
			Dselecionar_Taco_9();
			Dselecionar_Taco_10();
			Dselecionar_Taco_11();
			Dselecionar_Taco_12();
		}
	}

    public void Dselecionar_Taco_8()
    {
		taco_8_Selecionado.transform.parent = Content_Selecao.transform;
		taco_8.DOAnchorPos(new Vector2(0, -250), 0.30f, false);
		taco_8.DOScale(new Vector2(1, 1), 0.30f);
		tem_Selecao = false;

	}

    public void Selecionar_Taco_9()
    {
		taco_9_Selecionado.transform.parent = GameObject.Find("Objeto_Selecionado").transform;
		tem_Selecao = true;
		taco_9.DOAnchorPos(new Vector2(0, 0), 0.30f, false);
		taco_9.DOScale(new Vector2(2, 2), 0.30f);

		if (tem_Selecao)
		{
			Dselecionar_Taco_1();
			Dselecionar_Taco_2();
			Dselecionar_Taco_3();
			Dselecionar_Taco_4();
			Dselecionar_Taco_5();
			Dselecionar_Taco_6();
			Dselecionar_Taco_7();
			Dselecionar_Taco_8();
			Dselecionar_Taco_10();
			Dselecionar_Taco_11();
			Dselecionar_Taco_12();
		}
	}

    public void Dselecionar_Taco_9()
    {
		taco_9_Selecionado.transform.parent = Content_Selecao.transform;
		taco_9.DOAnchorPos(new Vector2(200, -250), 0.30f, false);
		taco_9.DOScale(new Vector2(1, 1), 0.30f);
		tem_Selecao = false;
	}

    public void Selecionar_Taco_10()
    {
		taco_10_Selecionado.transform.parent = GameObject.Find("Objeto_Selecionado").transform;
		tem_Selecao = true;
		taco_10.DOAnchorPos(new Vector2(0, 0), 0.30f, false);
		taco_10.DOScale(new Vector2(2, 2), 0.30f);

		if (tem_Selecao)
		{
			Dselecionar_Taco_1();
			Dselecionar_Taco_2();
			Dselecionar_Taco_3();
			Dselecionar_Taco_4();
			Dselecionar_Taco_5();
			Dselecionar_Taco_6();
			Dselecionar_Taco_7();
			Dselecionar_Taco_8();
			Dselecionar_Taco_9();
			Dselecionar_Taco_11();
			Dselecionar_Taco_12();
		}
	}

    public void Dselecionar_Taco_10()
    {
		taco_10_Selecionado.transform.parent = Content_Selecao.transform;
		taco_10.DOAnchorPos(new Vector2(-200, -500), 0.30f, false);
		taco_10.DOScale(new Vector2(1, 1), 0.30f);
		tem_Selecao = false;
	}

    public void Selecionar_Taco_11()
    {
		taco_11_Selecionado.transform.parent = GameObject.Find("Objeto_Selecionado").transform;
		tem_Selecao = true;
		taco_11.DOAnchorPos(new Vector2(0, 0), 0.30f, false);
		taco_11.DOScale(new Vector2(2, 2), 0.30f);

		if (tem_Selecao)
		{
			Dselecionar_Taco_1();
			Dselecionar_Taco_2();
			Dselecionar_Taco_3();
			Dselecionar_Taco_4();
			Dselecionar_Taco_5();
			Dselecionar_Taco_6();
			Dselecionar_Taco_7();
			Dselecionar_Taco_8();
			Dselecionar_Taco_9();
			Dselecionar_Taco_10();
			Dselecionar_Taco_12();
		}
	}

    public void Dselecionar_Taco_11()
    {
		taco_11_Selecionado.transform.parent = Content_Selecao.transform;
		taco_11.DOAnchorPos(new Vector2(0, -500), 0.30f, false);
		taco_11.DOScale(new Vector2(1, 1), 0.30f);
		tem_Selecao = false;
	}

    public void Selecionar_Taco_12()
    {
		taco_12_Selecionado.transform.parent = GameObject.Find("Objeto_Selecionado").transform;
		tem_Selecao = true;
		taco_12.DOAnchorPos(new Vector2(0, 0), 0.30f, false);
		taco_12.DOScale(new Vector2(2, 2), 0.30f);

		if (tem_Selecao)
		{
			Dselecionar_Taco_1();
			Dselecionar_Taco_2();
			Dselecionar_Taco_3();
			Dselecionar_Taco_4();
			Dselecionar_Taco_5();
			Dselecionar_Taco_6();
			Dselecionar_Taco_7();
			Dselecionar_Taco_8();
			Dselecionar_Taco_9();
			Dselecionar_Taco_10();
			Dselecionar_Taco_11();
		}
	}
	public void Dselecionar_Taco_12()
    {
		taco_12_Selecionado.transform.parent = Content_Selecao.transform;
		taco_12.DOAnchorPos(new Vector2(200, -500), 0.30f, false);
		taco_12.DOScale(new Vector2(1, 1), 0.30f);
		tem_Selecao = false;
	}
}
