/*
 * Scrolls the cloud image sideways by shifting its UV rect x by 0.01 per second.
 */
using UnityEngine;
using UnityEngine.UI;
public class ParalaxPainel : MonoBehaviour
{
    public RawImage nuvens;
     private float nuvens_UvRect;
     private void Update() {
       nuvens_UvRect += Time.deltaTime * 0.01f;
       nuvens.uvRect = new Rect(nuvens_UvRect, 0, 1, 1);

    }
}
