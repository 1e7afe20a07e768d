/*
 * Saves a screenshot named SomeLevel when called during the frame L goes down.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using DG.Tweening;
using static UnityEngine.UI.CanvasScaler;
using ExitGames.Client.Photon;
using Photon.Realtime;

public class teste : MonoBehaviour
{

	public void pressiona_Button()
    {
		if (Input.GetKeyDown(KeyCode.L))
		{
			ScreenCapture.CaptureScreenshot("SomeLevel");
		}
	}
}
