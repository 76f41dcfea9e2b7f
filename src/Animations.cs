/*
 * Serializable holder for three animation clips: still, right and left.
 */
using UnityEngine;

[System.Serializable]
public class Animations
{
	public AnimationClip Still;
	public AnimationClip right;
	public AnimationClip left;
}
