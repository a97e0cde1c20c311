/*
 * Serializable save record holding a name, a date string and a list of SceneObject entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class SaveGame
{
	public string saveDate;
	public string savegameName = "New SaveGame";
	public List<SceneObject> sceneObjects= new List<SceneObject>();

	/// <summary>
	/// Keeps the defaults: the default name, a null date and an empty list.
	/// </summary>
	public SaveGame (){}

	public SaveGame (string s, string d,List<SceneObject> list)
	{
		savegameName = s;
		saveDate = d;
		// Stores the caller's list reference in place of the default list.
		sceneObjects=list;
	}
}
