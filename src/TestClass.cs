/*
 * Serializable sample holding a GameObject reference, a string, a Vector3, an int array and a
 * Vector3 list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class TestClass
{
	public GameObject mygameObject;
	public string myString = "My text";
	public Vector3 myVector3 = Vector3.left;
	public int[] myIntArray = new int[]{ 2,43,12 };
	public List<Vector3> myVector3List = new List<Vector3>(); 
}
