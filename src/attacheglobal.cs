/*
 * On start, spawns the global prefab from Resources unless a root object named global(Clone)
 * already exists.
 */
using System;
using UnityEngine;

[Serializable]
public class attacheglobal : MonoBehaviour
{
	public virtual void Start()
	{
		if (GameObject.Find("/global(Clone)") == null)
		{
			Instantiate(Resources.Load("global/global"), transform.position, Quaternion.identity);
		}
	}
}
