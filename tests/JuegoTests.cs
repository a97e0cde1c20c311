/*
 * Xunit tests that build the example's scene with Escena.Construir and then play it by stepping
 * the Host in 0.02 s frames. They act like a player by pressing keys, turning the view with
 * Escena.Mirar and clicking buttons. Each test then checks scene objects found by name, the static
 * flags of the scripts, HUD text and a save file. The constructor clears those statics and gives
 * each test a fresh temp folder for saves before it builds the scene. The helpers build on each
 * other: Press is Hold then Release, each one frame, and Carry is Look, Hold Fire1, Look, a second
 * of frames, then Release.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds the example's scene and plays one job through the scripts.</summary>
public class JuegoTests
{
    /// <summary>
    /// Xunit builds a new instance for each test, so this runs before every test. The statics are
    /// cleared before Escena.Construir so the new scene starts from them, and one 0.02 s step
    /// follows before any test acts.
    /// </summary>
    public JuegoTests()
    {
        // Statics of src/ outlive a scene.
        scriptHambre.hambre = 0;
        scriptHambre.comer = false;
        PersonajeInteractivo.llevaHerramienta = false;
        AperturaPuerta.abierta = false;
        DayNightController.plantar = false;
        Raiz.flor = false;
        scriptCaldera.Encendido = false;
        scriptCaldera.SePuedeMezclar = false;
        scriptHacha.estaEnArbol = false;
        // A new temp folder for each test means no QuickSave.sav from an earlier test is there;
        // the save test relies on this when it clicks Load before it has saved.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Escena.Construir();
        Host.Step(0.02f);
    }

    /// <summary>
    /// Rounds seconds to whole 0.02 s frames: 4.8 s gives 240 frames, 0.3 s gives 15 and 0.04 s
    /// gives 2, so a time between two frames lands on the nearer one.
    /// </summary>
    static void Frames(float segundos)
    {
        for (int i = 0; i < Math.Round(segundos / 0.02f); i++) Host.Step(0.02f);
    }

    /// <summary>
    /// Each input change gets a frame of its own, so scripts see the key down on one frame and up
    /// on the next; a Press costs 0.04 s of game time.
    /// </summary>
    static void Hold(string tecla) { Host.Press(tecla); Host.Step(0.02f); }
    static void Release(string tecla) { Host.Release(tecla); Host.Step(0.02f); }
    static void Press(string tecla) { Hold(tecla); Release(tecla); }
    static GameObject Find(string nombre) => GameObject.Find(nombre);
    static T Get<T>(string nombre) where T : class => Find(nombre).GetComponent<T>();
    static string Hud => Get<Text>("TextoBase").text;
    static scriptHambre Hambre => Get<scriptHambre>("Player");
    static llevarObjetos Llevar => Get<llevarObjetos>("Player");

    /// <summary>
    /// Calls the button's onClick directly instead of clicking on screen, then runs two frames so
    /// the menu's changes take effect.
    /// </summary>
    static void Click(string boton)
    {
        Get<Button>(boton).onClick.Invoke();
        Frames(0.04f);
    }

    // scriptMenu never shows the Restart button, so it is clicked where it hides.
    static void Restart()
    {
        // FindObjectsOfType(true) also searches inactive objects, and Single fails the test unless
        // exactly one button is named Restart.
        Object.FindObjectsOfType<Button>(true).Single(b => b.name == "Restart").onClick.Invoke();
        Frames(0.04f);
    }

    /// <summary>
    /// Counts only Plantar objects whose names end in "(Clone)", which leaves out the seeds placed
    /// in the scene; only active objects are searched.
    /// </summary>
    static Plantar[] Semillas() => Object.FindObjectsOfType<Plantar>(false).Where(p => p.name.EndsWith("(Clone)")).ToArray();

    static void Look(string nombre)
    {
        // Escena.Mirar returns false when it cannot turn the view to the object, as the menu test
        // shows before Start is clicked, so a failed look fails the test here.
        Assert.True(Escena.Mirar(Find(nombre)));
        Host.Step(0.02f);
    }

    /// <summary>
    /// Game time from grab to drop: one frame for the look, one for the hold, one for the second
    /// look, 50 frames (one second) facing the destination, and one for the release.
    /// </summary>
    static void Carry(string objeto, string destino)
    {
        Look(objeto);
        Hold("Fire1");
        Look(destino);
        Frames(1);
        Release("Fire1");
    }

    static void Equip(string herramienta)
    {
        Look(herramienta);
        Press("e");
    }

    [Fact]
    public void MenuOpensPausedAndStartsPausesResumesRestartsAndExits()
    {
        // The game opens on the menu with time stopped and the first-person controller off, and
        // looking around does not work yet.
        Assert.Equal(0, Time.timeScale);
        Assert.False(Get<FirstPersonController>("Player").enabled);
        Assert.False(Escena.Mirar(Find("Puerta")));

        Click("Start");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("PauseMenu"));
        Look("Puerta");

        // Escape pauses the game and shows the four pause buttons; a second Escape keeps time at
        // 0, so only Resume unpauses.
        Press("escape");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Get<FirstPersonController>("Player").enabled);
        Assert.All(new[] { "Resume", "Save", "Load", "Exit" }, b => Assert.NotNull(Find(b)));
        Assert.Null(Find("Start"));
        Press("escape");
        Assert.Equal(0, Time.timeScale);

        Click("Resume");
        Assert.Equal(1, Time.timeScale);
        Press("escape");
        // Restart puts the player back at z = -10 and brings back the paused start menu.
        Restart();
        Assert.Equal(-10, Find("Player").transform.position.z);
        Assert.NotNull(Find("Start"));
        Assert.Equal(0, Time.timeScale);

        Click("Exit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void QuickSaveAndLoadPutTheSavedGameBack()
    {
        Click("Start");
        Press("escape");
        // No file has been saved yet, so Load leaves the scene's axe where it is.
        Click("Load");
        Assert.NotNull(Find("HachaObj"));
        Click("Start");

        // The axe is equipped and thrown with Fire2, and five seconds pass so the thrown axe clone
        // is in the world when the game is saved.
        Equip("HachaObj");
        Press("Fire2");
        Frames(5);
        Press("escape");
        Click("Save");
        float hambre = Hambre.hambreInterna;
        float hora = Get<DayNightController>("DayNight").currentTimeOfDay;
        Assert.NotNull(Find("TextoGuardado"));

        // Reads the save file back with DataContractSerializer. The player's scriptHambre stores
        // hambreInterna but not the static hambre, and its interaccion component stores no fields.
        SaveGame partida;
        using (FileStream f = File.OpenRead(Path.Combine(Application.persistentDataPath, "QuickSave.sav")))
            partida = (SaveGame)new DataContractSerializer(typeof(SaveGame)).ReadObject(f);
        var jugador = partida.sceneObjects.Single(o => o.id == "Player").objectComponents;
        Assert.Contains("hambreInterna", jugador.Single(c => c.componentName == "scriptHambre").fields.Keys);
        Assert.DoesNotContain("hambre", jugador.Single(c => c.componentName == "scriptHambre").fields.Keys);
        Assert.Empty(jugador.Single(c => c.componentName == "interaccion").fields);

        Click("Resume");
        Equip("HachaObj(Clone)");
        Look("Arbol");
        Hold("Fire1");
        // 5.1 s (255 frames) is just past the five seconds the axe needs on the tree to drop a
        // log, so exactly one Lenyo clone exists when the game is loaded.
        Frames(5.1f);
        Release("Fire1");
        Assert.NotNull(Find("Lenyo(Clone)"));
        Assert.True(Llevar.llevaHacha);

        Press("escape");
        // Load undoes everything after the save: the log is gone, the axe is back on the ground as
        // a clone rather than in the hand, and hunger and the time of day are the saved values.
        Click("Load");
        Assert.NotNull(Find("HachaObj(Clone)"));
        Assert.Null(Find("Lenyo(Clone)"));
        Assert.Null(Find("Hacha"));
        Assert.False(Llevar.llevaHacha);
        Assert.Equal(hambre, Hambre.hambreInterna);
        Assert.Equal(hora, Get<DayNightController>("DayNight").currentTimeOfDay);

        // After Restart rebuilds the scene, Load still replaces the scene's HachaObj with the
        // saved thrown clone.
        Restart();
        Click("Load");
        Assert.Null(Find("HachaObj"));
        Assert.NotNull(Find("HachaObj(Clone)"));
        Assert.Equal(hambre, Hambre.hambreInterna);
    }

    [Fact]
    public void SunTurnsAndDimsWithTheDayAndStarsShowAtNight()
    {
        Click("Start");
        Light sol = Get<Light>("Sun");
        // At the start the sun is at full intensity and points almost straight down (forward.y
        // below -0.9).
        Assert.Equal(1, sol.intensity);
        Assert.True(sol.transform.forward.y < -0.9f);
        Assert.Null(Find("Estrellas"));

        // After 28.8 s the intensity is about 0.5. After 8.4 s more (37.2 s in all) it is 0, the
        // sun points upward and the Estrellas object appears.
        Frames(28.8f);
        Assert.Equal(0.5f, sol.intensity, 1);
        Frames(8.4f);
        Assert.Equal(0, sol.intensity);
        Assert.True(sol.transform.forward.y > 0);
        Assert.NotNull(Find("Estrellas"));
    }

    [Fact]
    public void AtDawnAfterADayEachBoxDropsOneSeedAndAWildFlowerGrows()
    {
        Click("Start");
        // No seed clone exists after 95 s, but two exist after 97 s. They are at x = 106 and x =
        // 110 and at height 2, and one wild flower grows under Silvestre.
        Frames(95);
        Assert.Empty(Semillas());
        Frames(2);
        Plantar[] semillas = Semillas();
        Assert.Equal(2, semillas.Length);
        Assert.Equal(new[] { 106f, 110f }, semillas.Select(s => s.transform.position.x).OrderBy(x => x));
        Assert.Equal(2f, semillas[0].transform.position.y);
        Assert.Single(Object.FindObjectsOfType<scriptRecolectar>(false));
        Assert.Equal(Find("Silvestre").transform, Object.FindObjectsOfType<scriptRecolectar>(false)[0].transform.parent);

        // Five more seconds add no seeds and no second flower, so each box drops its seed once.
        Frames(5);
        Assert.Equal(2, Semillas().Length);
        Assert.Single(Object.FindObjectsOfType<scriptRecolectar>(false));
    }

    [Fact]
    public void HungerRisesFillsTheBarWarnsAtHundredAndFruitBringsItDown()
    {
        Click("Start");
        // Hunger rises about 0.2 a second (2 after 10 s), and the BarraVida width follows the
        // static hambre.
        Frames(10);
        Assert.Equal(2, Hambre.hambreInterna, 1);
        Assert.Equal(scriptHambre.hambre, Get<RectTransform>("BarraVida").sizeDelta.x);
        Assert.Equal(string.Empty, Get<Text>("TextoHambre").text);

        // Setting the field directly and running one frame is enough to make the warning text
        // appear at 100.
        Hambre.hambreInterna = 100;
        Host.Step(0.02f);
        Assert.Equal("You are hungry. \n Eat some fruit to work again.", Get<Text>("TextoHambre").text);

        // Eating the fruit destroys it and plays the player's sound. One second later hunger is
        // 90, and after ten more seconds it is below 1 and comer has been reset.
        Look("Fruto");
        Press("e");
        Assert.Null(Find("Fruto"));
        Assert.True(Get<AudioSource>("Player").isPlaying);
        Frames(1);
        Assert.Equal(90, Hambre.hambreInterna, 0);
        Frames(10);
        Assert.False(scriptHambre.comer);
        Assert.True(Hambre.hambreInterna < 1);
    }

    [Fact]
    public void Fire1GrabsCarriesAndDropsAndECanEatTheCarriedFruit()
    {
        Click("Start");
        // A carried object is dropped near x = 0, z = 0, gets gravity back and stays put when the
        // view turns away.
        Carry("Pocion1", "Puerta");
        Vector3 soltada = Find("Pocion1").transform.position;
        Assert.Equal(0, soltada.x, 1);
        Assert.Equal(0, soltada.z, 1);
        Assert.True(Get<Rigidbody>("Pocion1").useGravity);
        Look("Fruto");
        Assert.Equal(soltada, Find("Pocion1").transform.position);

        // Holding Fire1 on the fruit picks it up with gravity off, and E then eats the fruit that
        // is being carried.
        Hold("Fire1");
        Assert.False(Get<Rigidbody>("Fruto").useGravity);
        Press("e");
        Assert.Null(Find("Fruto"));
        Assert.True(scriptHambre.comer);
    }

    [Fact]
    public void ToolsAreEquippedOneAtATimeThrownAndHarvestFlowers()
    {
        Click("Start");
        // Equipping the axe replaces the HachaObj on the ground with the held Hacha. Trying the
        // can while holding the axe leaves both as they were.
        Equip("HachaObj");
        Assert.Null(Find("HachaObj"));
        Assert.NotNull(Find("Hacha"));
        Equip("RegaderaObj");
        Assert.NotNull(Find("RegaderaObj"));
        Assert.Null(Find("Regadera"));

        // Fire2 throws the axe, which leaves a HachaObj clone at x = 26, z = -0.5, and the can can
        // then be equipped.
        Press("Fire2");
        Assert.Null(Find("Hacha"));
        Assert.Equal(26, Find("HachaObj(Clone)").transform.position.x, 3);
        Assert.Equal(-0.5f, Find("HachaObj(Clone)").transform.position.z, 3);
        Equip("RegaderaObj");
        Assert.NotNull(Find("Regadera"));

        Get<RespawnSilvestre>("Silvestre").RespawnFlorSilvestre();
        Host.Step(0.02f);
        GameObject flor = Object.FindObjectsOfType<scriptRecolectar>(false)[0].gameObject;
        // The seed's name is read before the harvest because E destroys the flower that holds
        // objetoCosecha.
        string semilla = flor.GetComponent<scriptRecolectar>().objetoCosecha.name + "(Clone)";
        Look(flor.name);
        Press("e");
        Assert.Null(Find(flor.name));
        Assert.Equal(0.8f, Find(semilla).transform.position.y, 3);
        Assert.False(Get<RespawnSilvestre>("Silvestre").hayPlanta);
    }

    [Fact]
    public void TheAxeOnTheTreeSwingsSoundsAndDropsALogEveryFiveSeconds()
    {
        Click("Start");
        Equip("HachaObj");
        Look("Arbol");
        Hold("Fire1");
        Assert.True(Get<Animator>("Hacha").GetBool("golpeando"));
        Assert.True(Get<AudioSource>("Hacha").isPlaying);
        // The log is dropped between 4.8 s and 5.1 s of holding Fire1, at (20, 0.5, 2).
        Frames(4.8f);
        Assert.Null(Find("Lenyo(Clone)"));
        Frames(0.3f);
        Assert.Equal(new Vector3(20, 0.5f, 2), Find("Lenyo(Clone)").transform.position);

        Release("Fire1");
        Assert.False(Get<Animator>("Hacha").GetBool("golpeando"));
        Assert.False(Get<AudioSource>("Hacha").isPlaying);
    }

    [Fact]
    public void TheCanWatersTheFlowerWhileFire1IsHeldAndTheBarShowsItsWater()
    {
        Click("Start");
        // The water panel is shown only while the can is held and the view is on the flower;
        // looking away from the flower hides the bar again.
        Assert.False(Get<Image>("FondoAgua").enabled);
        Equip("RegaderaObj");
        Look("Flor");
        Assert.Null(Find("Agua"));
        Assert.True(Get<Image>("FondoAgua").enabled);

        Hold("Fire1");
        Assert.NotNull(Find("Agua"));
        // After 2 s of watering the flower holds about 3 water, its scale has grown past 0.509 and
        // the BarraAgua width shows that water.
        Frames(2);
        scriptCrecimiento flor = Get<scriptCrecimiento>("Flor");
        Assert.Equal(3, flor.reservaAgua, 0);
        Assert.True(Find("Flor").transform.localScale.x > 0.509f);
        Assert.Equal(flor.reservaAgua, Get<RectTransform>("BarraAgua").sizeDelta.x, 1);
        Assert.All(Get<Image>("FondoAgua").GetComponentsInChildren<Image>(), i => Assert.True(i.enabled));

        Release("Fire1");
        Assert.Null(Find("Agua"));
        Look("Fruto");
        Assert.False(Get<Image>("BarraAgua").enabled);
    }

    [Fact]
    public void ASeedOnTheGardenBecomesAPlantThatGrowsWithWaterAndFruits()
    {
        Click("Start");
        Look("Semilla");
        Hold("Fire1");
        Look("Jardin");
        Frames(1);
        Assert.Null(Find("Semilla"));
        // The planted seed is no longer carried, so Fire1 grabs the next thing.
        Look("Fruto");
        Look("Puerta");
        Frames(1);
        Release("Fire1");
        Assert.Equal(0, Find("Fruto").transform.position.x, 1);
        GameObject planta = Find("Planta(Clone)");
        // The planted seed becomes Planta(Clone) at height 0.2, with TempCrecimiento off until it
        // has been watered.
        Assert.Equal(0.2f, planta.transform.position.y);
        Assert.False(planta.GetComponent<TempCrecimiento>().enabled);

        Equip("RegaderaObj");
        Look("Planta(Clone)");
        Hold("Fire1");
        // Growth starts only after about 20 s of watering: it is still off at 19.9 s (995 frames)
        // and on at 20.1 s.
        Frames(19.9f);
        Assert.False(planta.GetComponent<TempCrecimiento>().enabled);
        Frames(0.2f);
        Assert.True(planta.GetComponent<TempCrecimiento>().enabled);
        Release("Fire1");
        // 51 s later the plant has finished growing: both growth scripts are removed, its scale is
        // about 0.5 and Raiz.flor is set.
        Frames(51);
        Assert.Null(planta.GetComponent<TempCrecimiento>());
        Assert.Null(planta.GetComponent<scriptRegando>());
        Assert.Equal(0.5f, planta.transform.localScale.x, 1);
        Assert.True(Raiz.flor);

        // Waits up to six minutes in 60 s steps, stopping once a fruit appears, and then checks
        // that the fruit appears at the plant's position.
        for (int i = 0; i < 6 && Find("Fruto(Clone)") == null; i++) Frames(60);
        Assert.Equal(planta.transform.position, Find("Fruto(Clone)").transform.position);
    }

    [Fact]
    public void TheFireplaceLightsOnlyWithWoodAndBurnsItIntoCoal()
    {
        Click("Start");
        // E does nothing to an empty fireplace; once one log is in, each E toggles the fire, so
        // three presses leave it lit.
        Look("Chimenea");
        Press("e");
        Assert.False(Get<scriptChimenea>("Chimenea").Encendida);

        Carry("Lenyo1", "Chimenea");
        Assert.Equal(1, Get<scriptChimenea>("Chimenea").tieneLenya);
        Press("e");
        Assert.NotNull(Find("FuegoChimenea"));
        Press("e");
        Assert.Null(Find("FuegoChimenea"));
        Press("e");

        // After 61 s the log has burned into a Carbon clone, and the fireplace is empty and out.
        Frames(61);
        Assert.Null(Find("Lenyo1"));
        Assert.NotNull(Find("Carbon(Clone)"));
        Assert.Equal(0, Get<scriptChimenea>("Chimenea").tieneLenya);
        Assert.False(Get<scriptChimenea>("Chimenea").Encendida);
        Assert.Null(Find("FuegoChimenea"));

        // A burning log carried out of the fireplace stops burning.
        Look("Lenyo2");
        Hold("Fire1");
        Look("Chimenea");
        Frames(1);
        Press("e");
        Look("Puerta");
        Frames(61);
        Assert.NotNull(Find("Lenyo2"));
        Assert.Equal(0, Get<scriptChimenea>("Chimenea").tieneLenya);
    }

    /// <summary>
    /// Each row gives two ingredients and the seed they brew. Nothing appears until the button is
    /// pressed; the press destroys both ingredients, and the seed appears at (40, 0.1, 0) between
    /// 2.9 s and 3.1 s later, with the cauldron off again.
    /// </summary>
    [Theory]
    [InlineData("Pocion1", "SemillaD", "Semilla1")]
    [InlineData("Pocion2", "SemillaR", "s_rose_flamicite")]
    [InlineData("SemillaD", "SemillaL", "s_dailium")]
    public void TheLitCauldronBrewsASeedThreeSecondsLater(string primero, string segundo, string resultado)
    {
        Click("Start");
        Carry(primero, "Perolo");
        Carry(segundo, "Perolo");
        Frames(4);
        Assert.Null(Find(resultado + "(Clone)"));

        Look("BotonPerolo");
        Assert.Equal("Start Crafting \n Press (E) to craft", Hud);
        Press("e");
        Assert.Null(Find(primero));
        Assert.Null(Find(segundo));
        Frames(2.9f);
        Assert.Null(Find(resultado + "(Clone)"));
        Frames(0.2f);
        Assert.Equal(new Vector3(40, 0.1f, 0), Find(resultado + "(Clone)").transform.position);
        Assert.False(scriptCaldera.Encendido);
    }

    [Fact]
    public void AnIngredientTheLitCauldronDestroysBrewsNothingLater()
    {
        Click("Start");
        Carry("Pocion1", "Perolo");
        Carry("SemillaD", "Perolo");
        Look("BotonPerolo");
        Press("e");
        // An ingredient added after the button is pressed does not change the result, and one
        // added after the brew leaves SePuedeMezclar false.
        Carry("SemillaR", "Perolo");
        Frames(3);
        Assert.NotNull(Find("Semilla1(Clone)"));

        Carry("Pocion2", "Perolo");
        Assert.False(scriptCaldera.SePuedeMezclar);
    }

    [Fact]
    public void CatalystBaseAndComponentBrewThePotion()
    {
        Click("Start");
        Carry("Catalizador", "Perolo");
        Carry("Base", "Perolo");
        // The Sphere appears only once catalyst, base and component are all in. The button adds
        // Potaje, and 3.1 s later the potion clone appears, the Sphere is gone and Plof is there.
        Assert.Null(Find("Sphere"));
        Carry("Componente", "Perolo");
        Assert.NotNull(Find("Sphere"));

        Look("BotonPerolo");
        Press("e");
        Assert.NotNull(Find("Potaje"));
        Frames(3.1f);
        Assert.Null(Find("Componente"));
        Assert.Equal(new Vector3(116.973f, 0.859f, 157.094f), Find("Pocion1(Clone)").transform.position);
        Assert.Null(Find("Sphere"));
        Assert.NotNull(Find("Plof"));
    }

    [Fact]
    public void EOpensAndClosesTheDoor()
    {
        Click("Start");
        Look("Puerta");
        // Looking at the door names it in the HUD, and each E flips the animator's puertaOpen
        // bool.
        Assert.Equal("Door \n Press (E) to open", Hud);
        Press("e");
        Assert.True(Get<Animator>("Puerta").GetBool("puertaOpen"));
        Press("e");
        Assert.False(Get<Animator>("Puerta").GetBool("puertaOpen"));
    }

    [Fact]
    public void EAttachesTheWheelbarrowSoItFollowsAndEAgainLetsItGo()
    {
        Click("Start");
        Look("Carretilla");
        Assert.Equal("Wheelbarrow \n Press (E) to Equip", Hud);
        // E attaches the wheelbarrow and turns off collisions between layers 13 and 14. It then
        // follows the view to x = 75, and a second E removes the FixedJoint, restores the
        // collisions and leaves it there.
        Press("e");
        Assert.True(Physics.GetIgnoreLayerCollision(13, 14));
        Look("Fruto");
        Assert.Equal(75, Find("Carretilla").transform.position.x, 3);
        Assert.Equal(0, Find("Carretilla").transform.position.z, 3);

        Look("Carretilla");
        Press("e");
        Assert.Null(Get<FixedJoint>("Carretilla"));
        Assert.False(Physics.GetIgnoreLayerCollision(13, 14));
        Look("Puerta");
        Assert.Equal(75, Find("Carretilla").transform.position.x);
    }

    [Fact]
    public void TheHudNamesWhatTheRayMeetsAndSwitchesTheHints()
    {
        Click("Start");
        // The HUD names the object the view rests on, and its hint object (Texto plus the object's
        // name) exists only while that object is looked at, including a freshly made Semilla1
        // clone.
        Look("HachaObj");
        Assert.Equal("Axe \n Press (E) to Equip", Hud);
        Assert.NotNull(Find("TextoHacha"));
        Look("RegaderaObj");
        Assert.Null(Find("TextoHacha"));
        Assert.NotNull(Find("TextoRegadera"));

        Object.Instantiate(Resources.Load<GameObject>("Semilla1"), new Vector3(30, 0.5f, 0), Quaternion.identity);
        Look("Semilla1(Clone)");
        Assert.Equal("Lunar Daisy Seed \n Hold (Left Mouse Button) to Grab", Hud);
        Assert.NotNull(Find("TextoSemilla1"));
        Assert.Null(Find("TextoRegadera"));
        Look("Puerta");
        Assert.Null(Find("TextoSemilla1"));
    }

    [Fact]
    public void HungerAtHundredBlocksGrabbingAllButFruitAndAt99BlocksTheTools()
    {
        Click("Start");
        // At hunger 100 the potion is not picked up and stays at x = 42, but the fruit still is.
        // At 99 the axe cannot be equipped, yet the potion can be carried.
        Hambre.hambreInterna = 100;
        Carry("Pocion1", "Puerta");
        Assert.Equal(42, Find("Pocion1").transform.position.x);
        Carry("Fruto", "Puerta");
        Assert.Equal(0, Find("Fruto").transform.position.x, 1);

        Hambre.hambreInterna = 99;
        Equip("HachaObj");
        Assert.NotNull(Find("HachaObj"));
        Carry("Pocion1", "Puerta");
        Assert.Equal(0, Find("Pocion1").transform.position.x, 1);
    }

    [Fact]
    public void TempCrecimientoGrowsByLayerAndAMatureLayer11PlantIsGrabbable()
    {
        Click("Start");
        GameObject[] plantas = new GameObject[3];
        int[] layers = { 9, 11, 0 };
        for (int i = 0; i < 3; i++)
        {
            // Three bare plants with only a Collider and TempCrecimiento, one on each layer. After
            // 1.1 s the layer 9 plant is about 0.033 wide and not interactive, while the layer 11
            // and layer 0 plants have finished at scale 1 and lost the script, and Raiz.flor stays
            // false.
            plantas[i] = new GameObject("Planta" + layers[i]) { layer = layers[i] };
            plantas[i].transform.position = new Vector3(130 + 5 * i, 0.5f, 0);
            plantas[i].AddComponent<Collider>();
            plantas[i].AddComponent<TempCrecimiento>();
        }
        Frames(1.1f);
        Assert.Equal(0.033f, plantas[0].transform.localScale.x, 2);
        Assert.Null(plantas[0].GetComponent<ObjetoInteractivo>());
        Assert.Null(plantas[1].GetComponent<TempCrecimiento>());
        Assert.Equal(1, plantas[1].transform.localScale.x, 1);
        Assert.Null(plantas[2].GetComponent<TempCrecimiento>());
        Assert.Equal(1, plantas[2].transform.localScale.x);
        Assert.False(Raiz.flor);

        // The finished layer 11 plant can be grabbed and carried like any other object.
        Carry("Planta11", "Puerta");
        Assert.Equal(0, Find("Planta11").transform.position.x, 1);
    }
}
