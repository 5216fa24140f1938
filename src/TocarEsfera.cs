/*
 * Marks a target sphere. At Start it finds the GameManager by the "gamemanager" tag. When a
 * collider enters its trigger, it shows its name and data, then reports the arrival.
 */
using UnityEngine;
using UnityEngine.UI;

public class TocarEsfera : MonoBehaviour
{
    public GameManager gameManager;
    public string nombre_poligono;
    [Multiline]
    public string datos;
    public Text texto_poligono;
    public Text texto_datos;

    private void Start()
    {
        gameManager = GameObject.FindWithTag("gamemanager").GetComponent<GameManager>();
    }

    private void OnTriggerEnter(Collider other) 
    {
        texto_poligono.text = nombre_poligono;
        texto_datos.text = datos;
        gameManager.TocarAlcanzado();
    }
}
