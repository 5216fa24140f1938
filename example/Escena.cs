// Plays Unity's part for the scripts in src/: builds the scene with what its inspector would
// hold, sends Start, then steps one frame per line of standard input.
using System;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Builds one fixed scene of a game manager, a figure and four target spheres, and then steps it
/// one frame per text command.
/// </summary>
public class Escena
{
    public GameManager gameManager;
    public Collider robobo;
    /// <summary>
    /// Kept in the same order as the manager's destinos, index for index; Paso checks each of them
    /// for contact with the figure.
    /// </summary>
    public TocarEsfera[] esferas = new TocarEsfera[4];

    public Escena()
    {
        GameObject.scene.Clear();
        VuforiaARController.Instance = new VuforiaARController();
        CameraDevice.Instance = new CameraDevice();

        GameObject manager = new GameObject("gamemanager") { tag = "gamemanager" };
        GameManager gm = gameManager = manager.AddComponent<GameManager>();
        gm.material_normal = new Material { name = "normal" };
        gm.material_elegido = new Material { name = "elegido" };
        gm.interfaz = new GameObject("interfaz");
        gm.texto_destino = gm.interfaz.AddComponent<Text>();
        gm.ventana_info = new GameObject("ventana_info");
        // Both Text components sit on one object, where GetComponent would find only the first, so
        // both are kept as locals and given to every sphere.
        Text texto_poligono = gm.ventana_info.AddComponent<Text>();
        Text texto_datos = gm.ventana_info.AddComponent<Text>();
        gm.alcanzado = manager.AddComponent<AudioSource>();
        gm.robobo = new GameObject("robobo");
        gm.robobo.AddComponent<Mover>().threshold = 5;
        // Kept so Paso can pass it as the argument of OnTriggerEnter.
        robobo = gm.robobo.AddComponent<Collider>();

        // Four polygons around the figure, each 100 pixels of drag away
        string[] nombres = { "Triángulo", "Cuadrado", "Pentágono", "Hexágono" };
        // Targets lie in the order +x, +z, -x, -z.
        float[] x = { 0.05f, 0, -0.05f, 0 };
        float[] z = { 0, 0.05f, 0, -0.05f };
        gm.destinos = new GameObject[esferas.Length];
        for (int i = 0; i < esferas.Length; i++)
        {
            GameObject esfera = gm.destinos[i] = new GameObject(nombres[i]);
            esfera.transform.position = new Vector3(x[i], 0, z[i]);
            esfera.AddComponent<MeshRenderer>();
            // This radius is the reach tested in Paso.
            esfera.AddComponent<SphereCollider>().radius = 0.01f;
            TocarEsfera tocar = esferas[i] = esfera.AddComponent<TocarEsfera>();
            tocar.nombre_poligono = nombres[i];
            // For i = 0 this gives "Lados: 3, ángulos: 180°", and for i = 3 it gives "Lados: 6,
            // ángulos: 720°".
            tocar.datos = "Lados: " + (i + 3) + ", ángulos: " + (i + 1) * 180 + "°";
            tocar.texto_poligono = texto_poligono;
            tocar.texto_datos = texto_datos;
        }
        new GameObject("ARCamera").AddComponent<CameraFocusController>();

        // Start reaches every script before the controller's Start runs, so callbacks registered
        // during Start are already in place when it fires them.
        foreach (GameObject objeto in GameObject.scene) objeto.SendMessage("Start");
        VuforiaARController.Instance.Start();
    }

    // One frame: the line's input, Update on every object, then the figure's triggers
    public void Paso(string linea)
    {
        // A drag line needs two numbers after the word; if one is missing, indexing throws, and if
        // one is not numeric, float.Parse throws.
        string[] partes = linea.Split(' ');
        // Input is static and is overwritten each frame, so a key or touch lasts exactly one
        // frame, and any other word clears both.
        Input.keyDown = partes[0] == "space" ? KeyCode.Space : KeyCode.None;
        Input.touches = partes[0] == "drag"
            ? new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(float.Parse(partes[1]), float.Parse(partes[2])) } }
            : new Touch[0];
        if (partes[0] == "close") gameManager.CerrarVentana();
        // Registered pause callbacks get true for "pause" and false for "resume".
        if (partes[0] == "pause" || partes[0] == "resume") VuforiaARController.Instance.Pause(partes[0] == "pause");
        foreach (GameObject objeto in GameObject.scene) objeto.SendMessage("Update");

        // While the figure is hidden, no target can be reached.
        if (!gameManager.robobo.activeSelf) return;
        Vector3 p = robobo.transform.position;
        foreach (TocarEsfera esfera in esferas)
        {
            SphereCollider collider = esfera.gameObject.GetComponent<SphereCollider>();
            float dx = p.x - esfera.transform.position.x, dz = p.z - esfera.transform.position.z;
            // Compares squared distances on x and z only: a figure at (0.045, 0.005) against the
            // target at (0.05, 0) gives 0.00005 ≤ 0.0001, so the target fires; disabled colliders
            // are skipped.
            if (collider.enabled && dx * dx + dz * dz <= collider.radius * collider.radius)
                esfera.gameObject.SendMessage("OnTriggerEnter", robobo);
        }
    }

    /// <summary>
    /// Shows the text only while the object is active.
    /// </summary>
    static string Ver(GameObject objeto, string texto) => objeto.activeSelf ? texto : "oculto";

    static void Main()
    {
        Escena escena = new Escena();
        GameManager gm = escena.gameManager;
        TocarEsfera e = escena.esferas[0];
        foreach (GameObject d in gm.destinos) Console.WriteLine($"{d.name}: x {d.transform.position.x}, z {d.transform.position.z}");
        // Prints one status line for each input line until standard input ends.
        for (string linea; (linea = Console.ReadLine()) != null;)
        {
            escena.Paso(linea);
            Transform t = gm.robobo.transform;
            Console.WriteLine($"interfaz: {Ver(gm.interfaz, gm.texto_destino.text)} | robobo: {Ver(gm.robobo, $"x {t.position.x:0.000}, z {t.position.z:0.000}, giro {t.localEulerAngles.y:0}°")}"
                + $" | ventana: {Ver(gm.ventana_info, e.texto_poligono.text + " (" + e.texto_datos.text + ")")} | sonido: {(gm.alcanzado.isPlaying ? "sí" : "no")} | foco: {CameraDevice.Instance.focusMode}");
        }
    }
}
