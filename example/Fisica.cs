// The physics engine's part, played by the host: Unity's physics is not simulated here, so a rolling
// ball is moved along its path, meets the sensors in its way, and stops.
using UnityEngine;

namespace Example
{
    public static class Fisica
    {
        /// <summary>Rolls the ball through the sensors it meets, in order, to where it stops; the view follows it.</summary>
        public static void Rolar(GameObject bola, Vector3 paradaNoMundo, params GameObject[] sensores)
        {
            foreach (var sensor in sensores)
            {
                bola.transform.position = sensor.transform.position;
                Host.Trigger(sensor, bola);
                Host.Frame();
            }
            bola.transform.position = paradaNoMundo;
            Host.Frame();
            bola.GetComponent<Rigidbody>().velocity = Vector3.zero;
            Host.Frames(2);
        }

        /// <summary>A press at the shot control's screen point, a move of the pointer by the given pixels (up is positive), and a release on a control.</summary>
        public static void Arrastar(GameObject controle, float deslocamentoY, float deslocamentoX = 0)
        {
            Input.mousePosition = Cenas.TelaFrontal;
            Input.PressMouse(0);
            controle.SendMessage("OnMouseDown");
            Host.Frame();
            Input.mousePosition = Cenas.TelaFrontal + new Vector3(deslocamentoX, deslocamentoY, 0);
            controle.SendMessage("OnMouseDrag");
            Host.Frames(2);
            Input.ReleaseMouse(0);
            controle.SendMessage("OnMouseUp");
            Host.Frame();
        }
    }
}
