/*
 * In Awake, renames each direct child to its index, padded to two digits: child 3 becomes "03" and
 * child 12 becomes "12".
 */
using System.Collections.Generic;
using UnityEngine;

public class NamePaths : MonoBehaviour
{
	private void Awake()
	{
		this.children = new List<Transform>();
		for (int i = 0; i < base.transform.childCount; i++)
		{
			this.children.Add(base.transform.GetChild(i));
			string text = string.Empty;
			if (i < 10)
			{
				text += "0";
			}
			text += i.ToString();
			this.children[i].name = text;
		}
	}

	private List<Transform> children;
}
