/*
 * Saves and restores every object carrying PersistenceMarker, matched by a path id from
 * ObjetosMarcados. Saving records the object's state and the simple fields of its scripts, then
 * writes the list with DataContractSerializer. Loading reads that list back and reapplies it to
 * the live objects with the same ids. It re-instantiates from Resources any saved object that no
 * longer exists and destroys marked objects the save does not contain. Both directions rely on the
 * same object getting the same id each time the scene is built.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;

/// <summary>
/// Quick save and load of every object marked with PersistenceMarker: its active state, layer and tag
/// and the primitive fields of its scripts, written to persistentDataPath/name.sav.
/// </summary>
public class SaveLoadUtility : MonoBehaviour {

	public string quickSaveName = "QuickSave";

	/// <summary>
	/// Private fields are saved too, but DeclaredOnly leaves out fields inherited from a base class
	/// on both save and load.
	/// </summary>
	const BindingFlags campos = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	public void SaveGame(string saveGameName)
	{
		List<SceneObject> sceneObjects = new List<SceneObject>();
		Dictionary<GameObject, string> marcados = ObjetosMarcados();

		foreach (KeyValuePair<GameObject, string> marcado in marcados)
		{
			GameObject go = marcado.Key;
			SceneObject so = new SceneObject();
			// Clones carry "(Clone)" in their names, so it is stripped to get the name
			// Resources.Load needs on reload.
			so.prefabName = go.name.Replace("(Clone)", "");
			so.id = marcado.Value;
			Transform padre = go.transform.parent;
			// A parent that is not marked gives no id, so on reload such an object is recreated at
			// the root.
			so.idParent = padre != null && marcados.ContainsKey(padre.gameObject) ? marcados[padre.gameObject] : null;
			so.active = go.activeSelf;
			so.layer = go.layer;
			so.tag = go.tag;

			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
			{
				ObjectComponent oc = new ObjectComponent();
				oc.componentName = script.GetType().Name;
				oc.isEnabled = script.enabled;
				oc.fields = new Dictionary<string, object>();
				// With SaveNoMembers only the enabled flag is kept, and no fields are saved.
				if (!script.GetType().IsDefined(typeof(SaveNoMembers), true))
				{
					foreach (FieldInfo campo in script.GetType().GetFields(campos))
					{
						object valor = campo.GetValue(script);
						// Only non-null strings and primitives are saved. References, structs such
						// as Vector3 and arrays keep whatever value they have at load time.
						if (!campo.IsDefined(typeof(DontSaveMember), true) && valor != null && (valor is string || valor.GetType().IsPrimitive))
						{
							oc.fields[campo.Name] = valor;
						}
					}
				}
				so.objectComponents.Add(oc);
			}
			sceneObjects.Add(so);
		}

		string ruta = RutaPartida(saveGameName);
		using (FileStream fichero = File.Create(ruta))
		{
			new DataContractSerializer(typeof(SaveGame)).WriteObject(fichero, new SaveGame(saveGameName, DateTime.Now.ToString(), sceneObjects));
		}
		Debug.Log("Partida guardada: " + ruta);
	}

	public void LoadGame(string saveGameName)
	{
		string ruta = RutaPartida(saveGameName);
		// A missing save is only logged, and the scene is left untouched.
		if (!File.Exists(ruta))
		{
			Debug.Log("No hay ninguna partida guardada con el nombre " + saveGameName);
			return;
		}

		SaveGame partida;
		using (FileStream fichero = File.OpenRead(ruta))
		{
			partida = (SaveGame)new DataContractSerializer(typeof(SaveGame)).ReadObject(fichero);
		}

		//Los objetos vivos por su id
		Dictionary<string, GameObject> vivos = new Dictionary<string, GameObject>();
		foreach (KeyValuePair<GameObject, string> marcado in ObjetosMarcados())
		{
			vivos[marcado.Value] = marcado.Key;
		}
		HashSet<string> guardados = new HashSet<string>();

		foreach (SceneObject so in partida.sceneObjects)
		{
			guardados.Add(so.id);
			GameObject go;
			if (!vivos.TryGetValue(so.id, out go))
			{
				//Ya no existe: se crea de nuevo desde su prefab
				GameObject prefab = Resources.Load<GameObject>(so.prefabName);
				go = Instantiate(prefab, prefab.transform.position, prefab.transform.rotation);
				if (so.idParent != null)
				{
					// The parent must be alive or recreated earlier in the list, or this lookup
					// throws KeyNotFoundException.
					go.transform.parent = vivos[so.idParent].transform;
				}
				vivos[so.id] = go;
			}

			go.SetActive(so.active);
			go.layer = so.layer;
			go.tag = so.tag;

			foreach (ObjectComponent oc in so.objectComponents)
			{
				foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
				{
					// Scripts are matched by class name, so every script of that class on the
					// object receives the same saved values.
					if (script.GetType().Name == oc.componentName)
					{
						script.enabled = oc.isEnabled;
						foreach (KeyValuePair<string, object> campo in oc.fields)
						{
							script.GetType().GetField(campo.Key, campos).SetValue(script, campo.Value);
						}
					}
				}
			}
		}

		//Lo que no estaba al guardar se destruye
		foreach (KeyValuePair<string, GameObject> vivo in vivos)
		{
			// Recreated objects were added to guardados, so only marked objects that were absent
			// at save time are destroyed.
			if (!guardados.Contains(vivo.Key))
			{
				Destroy(vivo.Value);
			}
		}
		Debug.Log("Partida cargada: " + partida.savegameName + " " + partida.saveDate);
	}

	string RutaPartida(string saveGameName)
	{
		return Path.Combine(Application.persistentDataPath, saveGameName + ".sav");
	}

	/// <summary>
	/// Every marked object, active or not, with an id made of its path of names, numbered where the
	/// same path repeats, so that the same object gets it again when the scene is built anew.
	/// </summary>
	Dictionary<GameObject, string> ObjetosMarcados()
	{
		Dictionary<GameObject, string> marcados = new Dictionary<GameObject, string>();
		Dictionary<string, int> repetidos = new Dictionary<string, int>();

		foreach (PersistenceMarker marca in FindObjectsOfType<PersistenceMarker>(true))
		{
			string ruta = marca.gameObject.name;
			// The path is built from the root down; for example, the axe's path is "Player/Main
			// Camera/Hacha".
			for (Transform t = marca.transform.parent; t != null; t = t.parent)
			{
				ruta = t.gameObject.name + "/" + ruta;
			}
			int veces;
			repetidos.TryGetValue(ruta, out veces);
			repetidos[ruta] = veces + 1;
			// The first object found on a path keeps the bare path, and later ones get #1, #2 and
			// so on. Which object comes first follows the order FindObjectsOfType returns.
			marcados[marca.gameObject] = veces == 0 ? ruta : ruta + "#" + veces;
		}
		return marcados;
	}
}
