/*
 * Builds the whole game scene in code. Construir first passes itself to Host.NewScene, which
 * empties the engine and keeps the method so that a later SceneManager.LoadScene rebuilds
 * everything the same way. It then makes the prefabs, the player with its camera and tools, the
 * HUD, the menu and the world's props at fixed x positions. The helpers nest. Objeto places an
 * object, Solido adds a collider, and Cogible halves it and adds a Rigidbody and
 * ObjetoInteractivo. Plantable, Fruto and Lenyo each add one script, and Prefab must wrap the
 * finished result because it pulls the object out of the scene. Mirar moves the player in front of
 * a target for the command loop.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// The host's part of the scene: builds the game's objects, wires their inspector fields and
/// registers the prefabs, and walks the player up to what it should look at.
/// </summary>
public static class Escena
{
    /// <summary>
    /// The parent is set before the local position, so posicion is measured from padre when one is
    /// given. For example, the camera sits at the player's origin.
    /// </summary>
    static GameObject Objeto(string nombre, Vector3 posicion, Transform padre = null, float escala = 1, string tag = "Untagged", int layer = 0)
    {
        GameObject go = new GameObject(nombre) { tag = tag, layer = layer };
        go.transform.parent = padre;
        go.transform.localPosition = posicion;
        go.transform.localScale = Vector3.one * escala;
        return go;
    }

    /// <summary>
    /// Adds a Collider to a root object. A trigger here turns every contact it is part of into
    /// OnTrigger rather than OnCollision messages in the host.
    /// </summary>
    static GameObject Solido(string nombre, string tag, Vector3 posicion, float escala = 1, bool trigger = false, int layer = 0)
    {
        GameObject go = Objeto(nombre, posicion, null, escala, tag, layer);
        go.AddComponent<Collider>().isTrigger = trigger;
        return go;
    }

    /// <summary>
    /// Something the player can carry, at half size. It has a Rigidbody because the host reports a
    /// contact only when at least one of the two objects has one.
    /// </summary>
    static GameObject Cogible(string nombre, string tag, Vector3 posicion, int layer = 0)
    {
        GameObject go = Solido(nombre, tag, posicion, 0.5f, false, layer);
        go.AddComponent<Rigidbody>();
        go.AddComponent<ObjetoInteractivo>();
        return go;
    }

    /// <summary>
    /// A carriable seed whose Plantar script receives the plant prefab.
    /// </summary>
    static GameObject Plantable(string nombre, string tag, Vector3 posicion, GameObject planta)
    {
        GameObject go = Cogible(nombre, tag, posicion);
        go.AddComponent<Plantar>().Planta = planta;
        return go;
    }

    static GameObject Fruto(Vector3 posicion)
    {
        GameObject go = Cogible("Fruto", "Fruto", posicion);
        go.AddComponent<scriptFruto>();
        return go;
    }

    /// <summary>
    /// Firewood, always tagged "Lenyo", whose ScriptLenyo holds the charcoal prefab.
    /// </summary>
    static GameObject Lenyo(string nombre, Vector3 posicion, GameObject carbon)
    {
        GameObject go = Cogible(nombre, "Lenyo", posicion);
        go.AddComponent<ScriptLenyo>().Carbon = carbon;
        return go;
    }

    /// <summary>
    /// Marks the object for saving, then hands it to Host.Prefab. Host.Prefab removes it and its
    /// children from the host's object list and files it under its name, replacing any prefab
    /// already filed under that name. Because the returned instance is outside the scene, its
    /// scripts never get Awake or updates, so call this only on a finished object.
    /// </summary>
    static GameObject Prefab(GameObject go)
    {
        go.AddComponent<PersistenceMarker>();
        Host.Prefab(go);
        return go;
    }

    /// <summary>
    /// The host builds its per-step list of scripts only from objects active in the hierarchy, so
    /// nothing on this object runs until something activates it.
    /// </summary>
    static GameObject Inactivo(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>Builds the scene anew and registers this method for SceneManager.LoadScene.</summary>
    public static void Construir()
    {
        // This call must come first. NewScene clears every list the host keeps, so objects made
        // before it would be lost, and it stores Construir as the builder that a pending scene
        // load runs at the end of a step.
        Host.NewScene(Construir);

        // Prefabs
        GameObject fruto = Prefab(Fruto(Vector3.zero));
        // The plant prefab comes after the fruit prefab that its Raiz receives and before the
        // seeds that need it. scriptRegando is linked to the TempCrecimiento on the same object.
        GameObject planta = Solido("Planta", "Untagged", Vector3.zero, 0.5f, false, 10);
        TempCrecimiento crecimiento = planta.AddComponent<TempCrecimiento>();
        scriptRegando regando = planta.AddComponent<scriptRegando>();
        regando.ScriptDeCrecimiento = crecimiento;
        regando.duracionCrecimiento = 60;
        regando.topeAgua = 10;
        planta.AddComponent<Raiz>().Fruto = fruto;
        Prefab(planta);
        // Each seed prefab's tag equals its name. The array is kept for the respawn boxes further
        // down.
        GameObject[] plantables = new GameObject[3];
        string[] tiposPlantables = { "semillaD", "semillaR", "semillaL" };
        for (int i = 0; i < 3; i++)
            plantables[i] = Prefab(Plantable(tiposPlantables[i], tiposPlantables[i], Vector3.zero, planta));
        GameObject carbon = Prefab(Cogible("Carbon", "Carbon", Vector3.zero));
        GameObject lenyo = Prefab(Lenyo("Lenyo", Vector3.zero, carbon));
        GameObject hachaObj = Prefab(Solido("HachaObj", "HachaObj", Vector3.zero, 0.5f));
        GameObject regaderaObj = Prefab(Solido("RegaderaObj", "RegaderaObj", Vector3.zero, 0.5f));
        // Flowers and harvest seeds pair by index, so i = 0 links "Daisy" to "SemillaD". These
        // seed names differ in case from the plantable ones, so the prefab table, which compares
        // names case-sensitively, keeps both sets apart.
        GameObject[] flores = new GameObject[4];
        string[] tiposFlor = { "Daisy", "Rose", "Lilium", "Lotus" }, semillasFlor = { "SemillaD", "SemillaR", "SemillaL", "SemillaF" };
        for (int i = 0; i < 4; i++)
        {
            flores[i] = Solido(tiposFlor[i], tiposFlor[i], Vector3.zero, 0.5f, false, 15);
            flores[i].AddComponent<scriptRecolectar>().objetoCosecha = Prefab(Cogible(semillasFlor[i], semillasFlor[i], Vector3.zero));
            Prefab(flores[i]);
        }

        // Player
        GameObject jugador = Objeto("Player", new Vector3(0, 0.5f, -10), null, 1, "Player", 13);
        // The tools hang from the camera so that they turn with the view.
        GameObject camara = Objeto("Main Camera", Vector3.zero, jugador.transform, 1, "MainCamera");
        camara.AddComponent<Camera>();
        // The axe is on layer 2, which the host's Physics.Raycast skips, so the player's own tool
        // never blocks a ray from the camera. Being inside the player's hierarchy, it also never
        // touches the player.
        GameObject hacha = Objeto("Hacha", new Vector3(0, 0, 1.5f), camara.transform, 0.5f, "Hacha", 2);
        hacha.AddComponent<Collider>().isTrigger = true;
        hacha.AddComponent<Rigidbody>();
        hacha.AddComponent<Animator>();
        // The AudioSource is added to the axe itself and handed to animHacha in the same
        // statement.
        hacha.AddComponent<animHacha>().sonido = hacha.AddComponent<AudioSource>();
        // The axe starts hidden. The marker still lets SaveLoadUtility find it, since that search
        // includes inactive objects.
        Inactivo(hacha).AddComponent<PersistenceMarker>();
        GameObject regadera = Objeto("Regadera", new Vector3(0, 0, 1), camara.transform, 0.5f, "Untagged", 2);
        GameObject agua = Objeto("Agua", new Vector3(0, 0, 0.5f), regadera.transform, 0.5f, "Agua", 2);
        agua.AddComponent<Collider>().isTrigger = true;
        agua.AddComponent<Rigidbody>();
        // The water is a trigger child of the watering can with its own Rigidbody, so the host
        // reports its contacts. It starts hidden, and scriptRegadera keeps the reference.
        regadera.AddComponent<scriptRegadera>().Agua = Inactivo(agua);
        Inactivo(regadera).AddComponent<PersistenceMarker>();
        jugador.AddComponent<Rigidbody>();
        jugador.AddComponent<FirstPersonController>();
        jugador.AddComponent<scriptHambre>();
        PersonajeInteractivo personaje = jugador.AddComponent<PersonajeInteractivo>();
        personaje.mainCamera = camara;
        personaje.distancia = 1.5f;
        personaje.suavidad = 10;
        // llevarObjetos gets both held tools and the two ground prefabs HachaObj and RegaderaObj
        // registered above.
        llevarObjetos llevar = jugador.AddComponent<llevarObjetos>();
        llevar.hacha = hacha;
        llevar.regadera = regadera;
        llevar.hachaLanzar = hachaObj;
        llevar.regaderaLanzar = regaderaObj;
        interaccion inter = jugador.AddComponent<interaccion>();
        inter.mainCamera = camara;
        inter.comerSound = jugador.AddComponent<AudioSource>();
        jugador.AddComponent<PersistenceMarker>();

        // HUD
        Objeto("TextoBase", Vector3.zero).AddComponent<Text>();
        Objeto("TextoHambre", Vector3.zero).AddComponent<Text>();
        GameObject fondoAgua = Objeto("FondoAgua", Vector3.zero);
        fondoAgua.AddComponent<Image>();
        GameObject barraAgua = Objeto("BarraAgua", Vector3.zero, fondoAgua.transform);
        barraAgua.AddComponent<Image>();
        barraAgua.AddComponent<RectTransform>();
        Objeto("IconoAgua", Vector3.zero, fondoAgua.transform).AddComponent<Image>();
        GameObject barra = Objeto("BarraVida", Vector3.zero);
        barra.AddComponent<barraVida>().barra = barra.AddComponent<RectTransform>();
        textosHUD textos = Objeto("HUD", Vector3.zero).AddComponent<textosHUD>();
        textos.textoSemilla1 = Inactivo(Objeto("TextoSemilla1", Vector3.zero));
        textos.textoHacha = Inactivo(Objeto("TextoHacha", Vector3.zero));
        textos.textoRegadera = Inactivo(Objeto("TextoRegadera", Vector3.zero));

        // Menu
        scriptMenu menu = Objeto("Menu", Vector3.zero).AddComponent<scriptMenu>();
        menu.pauseMenu = Objeto("PauseMenu", Vector3.zero);
        Transform pausa = menu.pauseMenu.transform;
        // Each line stores the Button in one field and its GameObject in the other, using the
        // value of the inner assignment.
        menu.startButton = (menu.botonIniciar = Objeto("Start", Vector3.zero, pausa).AddComponent<Button>()).gameObject;
        menu.restartButton = (menu.botonReiniciar = Objeto("Restart", Vector3.zero, pausa).AddComponent<Button>()).gameObject;
        menu.resumeButton = (menu.botonPausa = Objeto("Resume", Vector3.zero, pausa).AddComponent<Button>()).gameObject;
        menu.saveButton = (menu.botonSave = Objeto("Save", Vector3.zero, pausa).AddComponent<Button>()).gameObject;
        menu.loadButton = (menu.botonLoad = Objeto("Load", Vector3.zero, pausa).AddComponent<Button>()).gameObject;
        menu.exitButton = (menu.botonExit = Objeto("Exit", Vector3.zero, pausa).AddComponent<Button>()).gameObject;
        menu.textGuardado = Objeto("TextoGuardado", Vector3.zero, pausa);
        menu.textCargado = Objeto("TextoCargado", Vector3.zero, pausa);
        // The save utility lives on its own root object and is reached through menu.slu.
        menu.slu = Objeto("SaveLoad", Vector3.zero).AddComponent<SaveLoadUtility>();

        // Day and night, and the day's seeds
        Light sol = Objeto("Sun", Vector3.zero).AddComponent<Light>();
        sol.intensity = 1;
        GameObject diaNoche = Objeto("DayNight", Vector3.zero);
        DayNightController dia = diaNoche.AddComponent<DayNightController>();
        dia.sun = sol;
        // With Program's steps of 0.02 s, 120 s is 6000 steps. The clock starts at 0.5.
        dia.secondsInFullDay = 120;
        dia.currentTimeOfDay = 0.5f;
        diaNoche.AddComponent<PersistenceMarker>();
        Objeto("Estrellas", Vector3.zero);
        // Two respawn boxes stand at x 106 and 110 (102 + 4 · i), and each gets the same three
        // seed prefabs.
        for (int i = 1; i <= 2; i++)
        {
            RespawnSeed caja = Solido("CajaRespawn" + i, "Untagged", new Vector3(102 + 4 * i, 0.5f, 0)).AddComponent<RespawnSeed>();
            caja.objeto1 = plantables[0];
            caja.objeto2 = plantables[1];
            caja.objeto3 = plantables[2];
        }
        GameObject silvestre = Objeto("Silvestre", new Vector3(95, 0.5f, 0));
        RespawnSilvestre respawn = silvestre.AddComponent<RespawnSilvestre>();
        respawn.daisy = flores[0];
        respawn.rosa = flores[1];
        respawn.lirio = flores[2];
        respawn.florDeLoto = flores[3];
        silvestre.AddComponent<PersistenceMarker>();

        // Door, fireplace and tree
        GameObject puerta = Solido("Puerta", "Puerta", new Vector3(0, 0.5f, 0));
        puerta.AddComponent<Animator>();
        puerta.AddComponent<AperturaPuerta>();
        // The fireplace is a trigger box twice the unit size at x 10, with its fire as an inactive
        // child. Two pieces of firewood lie beside it at x 13 and 14.
        GameObject chimenea = Solido("Chimenea", "Chimenea", new Vector3(10, 0.5f, 0), 2, true);
        chimenea.AddComponent<scriptChimenea>();
        Inactivo(Objeto("FuegoChimenea", Vector3.zero, chimenea.transform));
        Lenyo("Lenyo1", new Vector3(13, 0.5f, 0), carbon);
        Lenyo("Lenyo2", new Vector3(14, 0.5f, 0), carbon);
        // The tree is a trigger at x 20, and its scriptHacha receives the firewood prefab.
        Solido("Arbol", "Untagged", new Vector3(20, 0.5f, 0), 1, true).AddComponent<scriptHacha>().materiaPrima = lenyo;
        // These are scene objects, separate from the prefabs of the same names, which are outside
        // the scene. The marker lets a load restore or remove them.
        Solido("HachaObj", "HachaObj", new Vector3(23, 0.5f, 0), 0.5f).AddComponent<PersistenceMarker>();
        Solido("RegaderaObj", "RegaderaObj", new Vector3(26, 0.5f, 0), 0.5f).AddComponent<PersistenceMarker>();

        // Cauldron: scriptCaldera's seeds, scriptMezclas' potion, and what goes in beside it
        GameObject perolo = Solido("Perolo", "Untagged", new Vector3(40, 0.5f, 0), 1, true, 2);
        scriptCaldera caldera = perolo.AddComponent<scriptCaldera>();
        perolo.AddComponent<scriptMezclas>().Catalizador1 = Prefab(Cogible("Pocion1", "Pocion1", Vector3.zero));
        // All five children start inactive, and they must exist before FindChild looks up Potaje
        // and Plof by name.
        foreach (string hijo in new[] { "Potaje", "Plof", "PotajeFuego", "PlofFuego", "Sphere" })
            Inactivo(Objeto(hijo, Vector3.zero, perolo.transform));
        caldera.potage = perolo.transform.FindChild("Potaje").gameObject;
        caldera.plof = perolo.transform.FindChild("Plof").gameObject;
        // The cauldron's button is placed by position first and only then made the cauldron's
        // child.
        Solido("BotonPerolo", "BotonPerolo", new Vector3(39, 0.5f, 0), 0.5f).transform.parent = perolo.transform;
        string[] campos = { "Semilla1", "Semilla2", "Semilla3", "Semilla4", "Semilla5", "Semilla6", "Semilla7", "SemillaDL", "SemillaDR", "SemillaDF",
            "fireD", "fireR", "fireL", "fireF", "fireDL", "fireDR", "fireDF" };
        string[] semillas = { "Semilla1", "Semilla2", "Semilla3", "Semilla4", "s_dailium_lunar", "s_rosy_lunar", "s_daitus_lunar", "s_dailium", "s_rosy", "s_daitus",
            "s_daisy_flamicite", "s_rose_flamicite", "s_lilium_flamicite", "s_lotus_flamicite", "s_dailium_flamicite", "s_rosy_flamicite", "s_daitus_flamicite" };
        // campos and semillas pair by index and are both 17 long; for example, i = 4 sets
        // scriptCaldera.Semilla5 to the prefab named "s_dailium_lunar". GetField(string) finds
        // only public fields, and a name that scriptCaldera lacks gives null, so SetValue throws.
        for (int i = 0; i < campos.Length; i++)
            typeof(scriptCaldera).GetField(campos[i]).SetValue(caldera, Prefab(Cogible(semillas[i], semillas[i], Vector3.zero)));
        // The loose ingredients sit in a row from x 42 to 46, followed by three untagged items on
        // their own layers at x 47 to 49.
        string[] ingredientes = { "Pocion1", "Pocion2", "SemillaD", "SemillaL", "SemillaR" };
        for (int i = 0; i < ingredientes.Length; i++)
            Cogible(ingredientes[i], ingredientes[i], new Vector3(42 + i, 0.5f, 0));
        Cogible("Catalizador", "Untagged", new Vector3(47, 0.5f, 0), 21);
        Cogible("Base", "Untagged", new Vector3(48, 0.5f, 0), 22);
        Cogible("Componente", "Untagged", new Vector3(49, 0.5f, 0), 23);

        // Garden, flower, fruit and wheelbarrow
        Solido("Jardin", "Jardin", new Vector3(60, 0, 0)).transform.localScale = new Vector3(2, 0.2f, 2);
        // A loose seed named "Semilla" but tagged like the "semillaD" prefab.
        Plantable("Semilla", "semillaD", new Vector3(63, 0.5f, 0), planta);
        Solido("Flor", "Untagged", new Vector3(66, 0.5f, 0), 0.5f, false, 9).AddComponent<scriptCrecimiento>();
        Fruto(new Vector3(75, 0.5f, 0));
        GameObject carretilla = Solido("Carretilla", "Carretilla", new Vector3(85, 0.5f, 0), 1.2f, false, 14);
        carretilla.AddComponent<Rigidbody>();
        carretilla.AddComponent<scriptCarretilla>().Jugador = jugador;
    }

    /// <summary>
    /// Walks the player, keeping its height, to 1.5 units in front of the target and turns the camera
    /// to it. Refused while the first-person controller is off (the game is paused).
    /// </summary>
    public static bool Mirar(GameObject objetivo)
    {
        GameObject jugador = GameObject.FindGameObjectWithTag("Player");
        if (!jugador.GetComponent<FirstPersonController>().enabled) return false;
        Vector3 destino = objetivo.transform.position;
        // Puts the player at the target's x, at z + 1.5 and at the player's own height. A yaw of
        // 180 then turns it to face back along −z, towards the target.
        jugador.transform.position = new Vector3(destino.x, jugador.transform.position.y, destino.z + 1.5f);
        jugador.transform.rotation = Quaternion.Euler(0, 180, 0);
        // The pitch is the angle of the drop over 1.5 units, and a positive x rotation tilts the
        // view down. A target level with the player gives 0°, and one 0.5 lower gives atan2(0.5,
        // 1.5) ≈ 18.4°. Camera.main is the camera tagged MainCamera, rotated relative to the
        // player.
        double bajada = jugador.transform.position.y - destino.y;
        Camera.main.transform.localRotation = Quaternion.Euler((float)(Math.Atan2(bajada, 1.5) * 180 / Math.PI), 0, 0);
        return true;
    }
}
