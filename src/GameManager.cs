/*
 * Runs a tour of target spheres. Start hides the UI, resets every sphere and shuffles their order.
 * Arrancamos, or Space on PC, highlights the current target and shows its name. Each reset turns
 * all colliders off before one is enabled, so only the current target can trigger. On arrival,
 * TocarAlcanzado shows the info window, hides the robot, plays a sound and moves to the next
 * target. CerrarVentana reverses the window and robot change.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public GameObject[] destinos;
    public Material material_normal;
    public Material material_elegido;
    private int destino_elegido;
    public GameObject interfaz;
    public GameObject ventana_info;
    public Text texto_destino;
    public AudioSource alcanzado;
    public GameObject robobo;

    private void Start()
    {
        interfaz.SetActive(false);
        ventana_info.SetActive(false);
        robobo.SetActive(true);

        ResetearEsferas();

        ReordenarDestinos();

        destino_elegido = 0;
    }

    private void ReordenarDestinos()
    {
        //Cogemos un elemento random de la lista (no el último) y lo intercambiamos con el elemento actual
        //Nunca pasaremos por el último elemento, que ya habrá sido "barajeado"
        for (int i = 0; i < (destinos.Length - 1); i++)
        {
            // With int bounds the maximum is excluded, so randomIndex falls in [i, Length-1], and
            // i itself can be picked; this keeps the Fisher–Yates shuffle unbiased.
            int randomIndex = Random.Range(i, destinos.Length);
            GameObject tempGO = destinos[randomIndex]; //Capturamos temporalmente el destino en el azar
            destinos[randomIndex] = destinos[i]; //Lo sustituimos con el destino actual
            destinos[i] = tempGO; //Conpletamos el intercambio
        }
    }

    private void ResetearEsferas()
    {
        for (int i = 0; i < (destinos.Length); i++)
        {
            destinos[i].GetComponent<MeshRenderer>().material = material_normal;
            destinos[i].GetComponent<SphereCollider>().enabled = false;
        }
    }

    public void TocarAlcanzado()
    {
        ventana_info.SetActive(true);
        robobo.SetActive(false);
        alcanzado.Play();
        ResetearEsferas();
        destino_elegido++;
        // With 3 targets, index 2 becomes 3 and wraps to 0, so the shuffled order repeats.
        if (destino_elegido == destinos.Length)
        {
            destino_elegido = 0;
        }
        ElegirNuevoDestino();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space)) //Versión PC
        {
            Arrancamos();
        }
    }

    public void Arrancamos()
    {
        interfaz.SetActive(true);
        ResetearEsferas();
        ElegirNuevoDestino();
    }

    private void ElegirNuevoDestino()
    {
        destinos[destino_elegido].GetComponent<MeshRenderer>().material = material_elegido;
        destinos[destino_elegido].GetComponent<SphereCollider>().enabled = true;
        texto_destino.text = "Tenta chegar a: " + destinos[destino_elegido].GetComponent<TocarEsfera>().nombre_poligono;
    }

    public void CerrarVentana()
    {
        ventana_info.SetActive(false);
        robobo.SetActive(true);
    }
}
