/*
 * Serializable record of an object's prefab name, id, parent id, active flag, layer, tag and
 * components.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class SceneObject
{
	public string prefabName;
	public string id;
	public string idParent;
	public bool active;
	public int layer;
	public string tag;
	public List<ObjectComponent> objectComponents=new List<ObjectComponent>();
}
