/*
 * Serializable record of one car's names, power and color.
 */
using System;
using UnityEngine;

[Serializable]
public class Datacar
{
	public string categorie;
	public string marque;
	public string ressource;
	public string cnom;
	public int power;
	public Color color;
}
