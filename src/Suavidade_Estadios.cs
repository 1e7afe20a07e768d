/*
 * While the mouse button is up, eases the scrollbar value toward the nearest of evenly spaced
 * stops, one per child, and eases that child to scale 1 and the others to 0.7.
 */
using UnityEngine;
using UnityEngine.UI;

public class Suavidade_Estadios : MonoBehaviour
{
	public GameObject scrol;
	private float pos_Scrol;
	private float[] pos;

	void Start()
	{

	}

	void Update()
	{
		pos = new float[transform.childCount];
		float distancia = 1f / (pos.Length - 1f);
		for (int i = 0; i < pos.Length; i++)
		{
			pos[i] = distancia * i;
		}

		if (Input.GetMouseButton(0))
		{
			pos_Scrol = scrol.GetComponent<Scrollbar>().value;
		}
		else
		{
			for (int i = 0; i < pos.Length; i++)
			{
				// Stops lie 1/(n-1) apart. With 5 children they sit at 0, 0.25, 0.5, 0.75 and 1,
				// and a value of 0.3, within 0.125 of 0.25, moves 10% closer each frame.
				if (pos_Scrol < pos[i] + (distancia / 2) && pos_Scrol > pos[i] - (distancia / 2))
				{
					scrol.GetComponent<Scrollbar>().value = pos_Scrol = Mathf.Lerp(pos_Scrol = scrol.GetComponent<Scrollbar>().value, pos[i], 0.1f);
				}
			}
		}

		for (int i = 0; i < pos.Length; i++)
		{
			if (pos_Scrol < pos[i] + (distancia / 2) && pos_Scrol > pos[i] - (distancia / 2))
			{
				transform.GetChild(i).localScale = Vector2.Lerp(transform.GetChild(i).localScale, new Vector2(1f, 1f), 0.1f);
			for (int j = 0; j < pos.Length; j++)
			{
				if (j != i)
				{
					transform.GetChild(j).localScale = Vector2.Lerp(transform.GetChild(j).localScale, new Vector2(0.7f, 0.7f), 0.1f);
				}
			}
			}
		}
	}
}
