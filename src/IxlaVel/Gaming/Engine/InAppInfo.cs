/*
 * Serializable settings whose SetDefaults turns ads on; construction alone leaves IsShowAds false.
 */
using System;
using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
	[Serializable]
	public class InAppInfo
	{
		public bool IsShowAds;

		public InAppInfo()
		{

		}

		public void SetDefaults()
		{
			IsShowAds = true;
		}
	}
}
