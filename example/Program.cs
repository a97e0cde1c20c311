/*
 * Drives the game from a console. It builds the scene through Escena, runs one step, then reads
 * one command per line and turns it into key presses, host steps of 0.02 s, a move of the player,
 * a button click or a printed report. Commands that act on the game advance the host by at least
 * one step so that their effect has run before the reply. The loop ends at end of input or once
 * Application.Quit sets Host.quit.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does Unity's part for the scripts: builds the scene, runs frames of 0.02 s and takes typed
/// commands from standard input, one a line.
/// </summary>
static class Program
{
    const float Paso = 0.02f;

    static void Main()
    {
        Escena.Construir();
        // This first step runs Awake and Start on the new objects before any input arrives.
        Host.Step(Paso);
        Console.WriteLine("The menu is open. Commands: wait S, press K, hold K, release K, look NAME, click NAME, show NAME, list.");
        string linea;
        while (!Host.quit && (linea = Console.ReadLine()) != null)
        {
            // The line is split only once, so a name may contain spaces, as in "look Main Camera".
            // With no argument the name is empty.
            string[] partes = linea.Trim().Split(' ', 2);
            string nombre = partes.Length > 1 ? partes[1].Trim() : "";
            // The object is looked up before the switch but used only by look, which needs an
            // active object.
            GameObject go = GameObject.Find(nombre);
            switch (partes[0])
            {
                case "":
                    break;
                case "wait":
                    float segundos;
                    if (!float.TryParse(nombre, NumberStyles.Float, CultureInfo.InvariantCulture, out segundos)) Console.WriteLine("wait needs a number of seconds");
                    else
                    {
                        // The time is rounded to whole steps: "wait 1" runs 50 steps and "wait
                        // 2.5" runs 125, while a negative time runs none.
                        for (int i = 0; i < Math.Round(segundos / Paso); i++) Host.Step(Paso);
                        Console.WriteLine("waited " + nombre + " s");
                    }
                    break;
                case "press":
                    // The host clears the down and up sets at the end of every step, so
                    // GetButtonDown is true only during the first step and GetButtonUp only during
                    // the second.
                    Host.Press(nombre);
                    Host.Step(Paso);
                    Host.Release(nombre);
                    Host.Step(Paso);
                    Console.WriteLine("pressed " + nombre);
                    break;
                case "hold":
                    // The key stays held across later commands until a release.
                    Host.Press(nombre);
                    Host.Step(Paso);
                    Console.WriteLine("holding " + nombre);
                    break;
                case "release":
                    Host.Release(nombre);
                    Host.Step(Paso);
                    Console.WriteLine("released " + nombre);
                    break;
                case "look":
                    if (go == null) Console.WriteLine("no active object named " + nombre);
                    else if (!Escena.Mirar(go)) Console.WriteLine("the game is paused: the player cannot walk");
                    else
                    {
                        // One step lets scripts react to the new position and view.
                        Host.Step(Paso);
                        Console.WriteLine("looking at " + nombre);
                    }
                    break;
                case "click":
                    // Hidden buttons too: scriptMenu never shows Restart.
                    Button boton = Buscar(nombre)?.GetComponent<Button>();
                    if (boton == null) Console.WriteLine("no button named " + nombre);
                    else
                    {
                        // Two steps are run because, if the click called SceneManager.LoadScene,
                        // the first step ends by rebuilding the scene and the second runs Awake
                        // and Start on the new objects.
                        boton.onClick.Invoke();
                        Host.Step(Paso);
                        Host.Step(Paso);
                        Console.WriteLine("clicked " + nombre);
                    }
                    break;
                case "show":
                    go = Buscar(nombre);
                    if (go == null) Console.WriteLine("no object named " + nombre);
                    else Mostrar(go);
                    break;
                case "list":
                    Console.WriteLine(string.Join(", ", Object.FindObjectsOfType<Transform>(false).Select(t => t.gameObject.name)));
                    break;
                default:
                    Console.WriteLine("unknown command " + partes[0]);
                    break;
            }
        }
        if (Host.quit) Console.WriteLine("Application.Quit was called: the game has ended.");
    }

    /// <summary>
    /// GameObject.Find is tried first for active objects. The fallback then finds any object,
    /// active or not, whose name matches exactly.
    /// </summary>
    static GameObject Buscar(string nombre) =>
        GameObject.Find(nombre) ?? Object.FindObjectsOfType<Transform>(true).Select(t => t.gameObject).FirstOrDefault(o => o.name == nombre);

    static void Mostrar(GameObject go)
    {
        Console.WriteLine(go.name + ": active " + go.activeSelf + ", position " + go.transform.position + ", scale " + go.transform.localScale + ", tag " + go.tag + ", layer " + go.layer);
        foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            string linea = "  " + c.GetType().Name + (c is Behaviour ? (((Behaviour)c).enabled ? " (enabled)" : " (disabled)") : "");
            // DeclaredOnly keeps to members of the component's own class and leaves out inherited
            // ones.
            const BindingFlags miembros = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            foreach (FieldInfo f in c.GetType().GetFields(miembros))
                linea += " " + f.Name + "=" + Valor(f.GetValue(c));
            // Indexers are skipped because reading them needs arguments.
            foreach (PropertyInfo p in c.GetType().GetProperties(miembros).Where(p => p.GetIndexParameters().Length == 0))
                linea += " " + p.Name + "=" + Valor(p.GetValue(c));
            Console.WriteLine(linea);
        }
    }

    static string Valor(object v)
    {
        if (v == null) return "null";
        // Strings are tested before IEnumerable, since a string is itself enumerable and would
        // otherwise print as single characters. Line breaks are escaped to keep the report on one
        // line.
        if (v is string) return "\"" + ((string)v).Replace("\n", "\\n") + "\"";
        // Unity objects print by name, so a field holding a prefab shows that prefab's name.
        if (v is Object) return ((Object)v).name;
        if (v is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(Valor)) + "]";
        return Convert.ToString(v, CultureInfo.InvariantCulture);
    }
}
