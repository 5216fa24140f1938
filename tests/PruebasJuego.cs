using System.Linq;
using UnityEngine;
using Vuforia;
using Xunit;

// One class: the stand-ins are static like the engine, so these tests run one at a time
public class PruebasJuego
{
    Escena escena = new Escena();
    GameManager gm => escena.gameManager;
    /// <summary>
    /// The figure's Collider shares its GameObject's Transform, so this is the figure's position
    /// and turn.
    /// </summary>
    Transform robobo => escena.robobo.transform;

    // Drags the figure from where it stands onto that target
    void Alcanzar(GameObject destino)
    {
        Vector3 hasta = destino.transform.position;
        // Drag pixels are converted at 0.0005 units each; from the origin to the target at x 0.05
        // that is 0.05 / 0.0005 = 100, giving "drag 100 0".
        escena.Paso($"drag {(hasta.x - robobo.position.x) / 0.0005f} {(hasta.z - robobo.position.z) / 0.0005f}");
    }

    /// <summary>
    /// Checks that only the given target wears the chosen material and has its collider enabled;
    /// null means no target is chosen yet.
    /// </summary>
    void SoloElegido(GameObject elegido)
    {
        foreach (GameObject destino in gm.destinos)
        {
            Assert.Equal(destino == elegido ? gm.material_elegido : gm.material_normal, destino.GetComponent<MeshRenderer>().material);
            Assert.Equal(destino == elegido, destino.GetComponent<SphereCollider>().enabled);
        }
        if (elegido != null) Assert.Equal("Tenta chegar a: " + elegido.name, gm.texto_destino.text);
    }

    [Fact]
    public void UnaRondaEmpieza()
    {
        Assert.False(gm.interfaz.activeSelf);
        Assert.False(gm.ventana_info.activeSelf);
        SoloElegido(null);
        // Sorting both sides by name makes the check independent of creation order.
        Assert.Equal(escena.esferas.Select(e => e.gameObject).OrderBy(g => g.name), gm.destinos.OrderBy(g => g.name));
    }

    [Fact]
    public void EspacioMuestraElPrimerDestino()
    {
        escena.Paso("space");
        Assert.True(gm.interfaz.activeSelf);
        SoloElegido(gm.destinos[0]);
    }

    /// <summary>
    /// Expected yaw in radians for a drag; (30, 40) is about 36.9° off the +y drag direction yet
    /// lands on the 45° step, 0.785.
    /// </summary>
    [Theory]
    [InlineData(30, 40, 0.785f)]
    [InlineData(0, 100, 0f)]
    [InlineData(100, 0, 1.57f)]
    [InlineData(100, -100, 2.355f)]
    [InlineData(-100, 100, -0.785f)]
    [InlineData(-100, 0, -1.57f)]
    [InlineData(-100, -100, -2.355f)]
    [InlineData(0, -100, 3.14f)]
    public void ArrastrarMueveYGiraEnSaltosDe45Grados(float dx, float dy, float radianes)
    {
        escena.Paso($"drag {dx} {dy}");
        // The drag's y goes to the world's z, both scaled by 0.0005.
        Assert.Equal(new Vector3(dx * 0.0005f, 0, dy * 0.0005f), robobo.position);
        Assert.Equal(57.29578f * radianes, robobo.localEulerAngles.y);
    }

    [Fact]
    public void ArrastrarBajoElUmbralMueveSinGirar()
    {
        // The drag length is exactly 5, the threshold Escena gives the Mover, and the figure still
        // does not turn.
        escena.Paso("drag 3 -4");
        Assert.Equal(new Vector3(0.0015f, 0, -0.002f), robobo.position);
        Assert.Equal(0, robobo.localEulerAngles.y);
    }

    [Fact]
    public void AlcanzarElDestinoAbreSuVentanaYEligeElSiguiente()
    {
        escena.Paso("space");
        TocarEsfera destino = gm.destinos[0].GetComponent<TocarEsfera>();
        Alcanzar(gm.destinos[0]);
        Assert.Equal(destino.nombre_poligono, destino.texto_poligono.text);
        Assert.Equal(destino.datos, destino.texto_datos.text);
        Assert.True(gm.ventana_info.activeSelf);
        Assert.False(gm.robobo.activeSelf);
        Assert.True(gm.alcanzado.isPlaying);
        SoloElegido(gm.destinos[1]);

        // While the window is open the figure does not move
        escena.Paso("drag 100 100");
        // The figure stays where it reached the first target, compared to 4 decimals.
        Assert.Equal(gm.destinos[0].transform.position.x, robobo.position.x, 4);
    }

    [Fact]
    public void CerrarLaVentanaDevuelveLaFigura()
    {
        escena.Paso("space");
        Alcanzar(gm.destinos[0]);
        escena.Paso("close");
        Assert.False(gm.ventana_info.activeSelf);
        Assert.True(gm.robobo.activeSelf);
    }

    [Fact]
    public void UnaEsferaNoElegidaNoHaceNada()
    {
        escena.Paso("space");
        // The second target's collider is disabled while the first is chosen, so Paso never sends
        // it a trigger.
        Alcanzar(gm.destinos[1]);
        Assert.False(gm.ventana_info.activeSelf);
        SoloElegido(gm.destinos[0]);
    }

    [Fact]
    public void TrasElUltimoDestinoVuelveElPrimero()
    {
        escena.Paso("space");
        // Each reach moves the choice on by one, so after the fourth target the choice wraps round
        // to the first.
        foreach (GameObject destino in gm.destinos)
        {
            Alcanzar(destino);
            escena.Paso("close");
        }
        SoloElegido(gm.destinos[0]);
    }

    [Fact]
    public void EnfoqueContinuoAlEmpezarYAlReanudar()
    {
        // Continuous focus is expected right after construction; setting normal by hand shows that
        // pausing keeps it and resuming brings it back.
        Assert.Equal(FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.focusMode);
        CameraDevice.Instance.SetFocusMode(FocusMode.FOCUS_MODE_NORMAL);
        escena.Paso("pause");
        Assert.Equal(FocusMode.FOCUS_MODE_NORMAL, CameraDevice.Instance.focusMode);
        escena.Paso("resume");
        Assert.Equal(FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.focusMode);
    }
}
