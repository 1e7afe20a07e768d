using UnityEngine;

public class script_colisoresFinalAmbiente : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{
        
	}
    private void OnCollisionEnter(Collision collision)
    {
		if (collision.gameObject.CompareTag("Bola"))
		{
			// Stops the ball's linear motion on hitting the boundary. Its angular velocity is not
			// changed.
			collision.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
		}
    }
}
