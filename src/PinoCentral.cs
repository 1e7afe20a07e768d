using UnityEngine;

/// <summary>
/// Has no behaviour; it only marks the object it is placed on.
/// </summary>
public class PinoCentral : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
