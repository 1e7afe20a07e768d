/*
 * Moves the terms, login, sign-up and password-recovery panels in and out with DOTween anchor
 * tweens, and loads the Menu scene once the terms are accepted.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class Termo_de_Uso : MonoBehaviour
{

    public RectTransform termos;
    public RectTransform login;
    public RectTransform cadastro;
    public RectTransform esqueceu_Senha;
 

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Login(){
        // The outgoing panel slides off over 0.3 s while the incoming one starts 0.25 s later, so
        // the two overlap for only 0.05 s.
        termos.DOAnchorPos(new Vector2(-900,0), .3f);
        login.DOAnchorPos(new Vector2(0,0), .3f).SetDelay(.25f);
    
    }

     public void Back_login_Tela(){
        termos.DOAnchorPos(new Vector2(0,0), .3f).SetDelay(.25f);
        login .DOAnchorPos(new Vector2(900 ,0), .3f);
    }
    public void Cadastro(){
        termos.DOAnchorPos(new Vector2(900,0), .3f);
        cadastro.DOAnchorPos(new Vector2(0,0), .3f).SetDelay(.25f);
        login .DOAnchorPos(new Vector2(900 ,0), .3f);
    }
     public void Back_Cadastro_Tela(){
        termos.DOAnchorPos(new Vector2(0,0), .3f).SetDelay(.25f);
        cadastro.DOAnchorPos(new Vector2(-900 ,0), .3f);
        
    }
    public void Esqueceu_Senha(){
        // Unlike the other screens, here the terms panel leaves upward by 1500 units, and
        // Back_Esqueceu_Senha sends the recovery panel back to x -1500.
        termos.DOAnchorPos(new Vector2(0,1500), .3f);
        esqueceu_Senha.DOAnchorPos(new Vector2(0,0), .3f).SetDelay(.25f);
        login .DOAnchorPos(new Vector2(900 ,0), .3f);
    }
     public void Back_Esqueceu_Senha(){
        termos.DOAnchorPos(new Vector2(0,0), .3f).SetDelay(.25f);
        esqueceu_Senha.DOAnchorPos(new Vector2(-1500 ,0), .3f);
        
    }

    public void Aceito_Termos_Uso(){
    SceneManager.LoadScene("Menu");
    }

}
