/*
 * Only holds inspector references to a light and a LineRenderer.
 */
using UnityEngine;

public class script_estiloLineRender : MonoBehaviour
{
    public GameObject luz;
	public LineRenderer lineRenderer;

	void Start()
	{
    }

    void Update()
	{
    }

}
