using UnityEngine;
using TouchPhase = UnityEngine.TouchPhase;
using UnityEngine.UI;

public class Mover : MonoBehaviour
{
    private Touch touch;
    private float speedModifier;
    public Text texto;
    public float threshold;

    void Start()
    {
        // World units moved per pixel of finger travel, so a 100-pixel swipe moves 0.05 units.
        speedModifier = 0.0005f;
    }

    private void ModificarOrientacion() //Orienta hacia la dirección del desplazamiento en saltos de 45 grados (pi/4 radianes)
    {
        // Atan2(x, y) measures from screen-up clockwise, so an upward swipe gives 0 and a
        // rightward one about 1.57.
        float radianes = Mathf.Atan2(touch.deltaPosition.x, touch.deltaPosition.y);

        // Each band is 0.785 wide, centred on a multiple of 45 degrees; angles beyond ±2.7475 fall
        // through to 3.14, facing backwards.
        if (radianes >= -0.3925f &&radianes <= 0.3925f) //Se queda mirando al frente
        {
            radianes = 0;
        }
        else if (radianes > 0.3925f && radianes <= 1.1775f)
        {
            radianes = 0.785f;
        }
        else if (radianes > 1.1775f && radianes <= 1.9625f)
        {
            radianes = 1.57f;
        }
        else if (radianes > 1.9625f && radianes <= 2.7475f)
        {
            radianes = 2.355f;
        }
        else if (radianes < -0.3925f && radianes >= -1.1775f)
        {
            radianes = -0.785f;
        }
        else if (radianes < -1.1775f && radianes >= -1.9625f)
        {
            radianes = -1.57f;
        }
        else if (radianes < -1.9625f && radianes >= -2.7475f)
        {
            radianes = -2.355f;
        }
        else
        {
            radianes = 3.14f;
        }

        // Only the y axis turns.
        transform.localEulerAngles = new Vector3(0, Mathf.Rad2Deg * radianes, 0);
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Moved) //Solo tomamos la pulsación mientras se mueve
            {
                //Solo desplazamos por el eje vertical y el horizontal
                transform.position = new Vector3(
                    transform.position.x + touch.deltaPosition.x * speedModifier, //Son positivos hacia la derecha (negativos hacia la izquierda)
                    transform.position.y,
                    transform.position.z + touch.deltaPosition.y * speedModifier); //Son positivos hacia arriba (negativos hacia abajo)

                // Small deltas only move the figure, so jitter under the threshold does not turn
                // it.
                if (touch.deltaPosition.x < -threshold || touch.deltaPosition.x > threshold || touch.deltaPosition.y < -threshold || touch.deltaPosition.y > threshold)
                {
                    ModificarOrientacion();
                }
            }
        }
    }
}
