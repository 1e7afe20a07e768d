using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Holds the score text meshes for other scripts to reach.
/// </summary>
public class Painel : MonoBehaviour
{
   public List<TextMeshPro> Score = new List<TextMeshPro>();
   
   // Start is called before the first frame update
   void Start()
    {

      

    }

    // Update is called once per frame
    void Update()
    {
        
    }

   
}
