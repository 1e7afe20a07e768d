using TMPro;
using UnityEngine;

/// <summary>
/// The referee's calls: shows the caption and drives the referee's gate-pass and out-ball flags;
/// the methods are called by name through Invoke.
/// </summary>
public class Anim_Gestor : MonoBehaviour
{
    public string legenda_Animations;
    public TextMeshPro Txt_Juiz;
    public Animator juiz;

    public void Verifica_Anims()
    {
        Txt_Juiz.text = legenda_Animations;
    }

    public void Chama_PasGueto()
    {
        juiz.SetBool("PasGueto", true);
    }

    public void Fim_PasGueto()
    {
        juiz.SetBool("PasGueto", false);
    }

    public void Saiu_Outbal()
    {
        juiz.SetBool("Outbal", true);
    }

    public void Fim_Outbal()
    {
        juiz.SetBool("Outbal", false);
    }

    public void Normalized_Anims()
    {
        juiz.SetBool("PasGueto", false);
        juiz.SetBool("Outbal", false);
    }
}
