/*
 * Serializable record pairing a name, string-keyed field values, and an enabled flag defaulting to
 * true.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class ObjectComponent
{
	public string componentName;
	public Dictionary<string,object> fields;
	public bool isEnabled = true;
}
