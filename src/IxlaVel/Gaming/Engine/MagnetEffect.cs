/*
 * Pulls this object's child transforms toward a target GameObject named through the static
 * MagnetEffect call, whose state all instances share through static fields. A name finds the
 * target and turns the effect on; null, empty, "off" or "cancel" in any letter case turns it off.
 * Each frame an instance adopts the shared target and switches itself on once the effect is active
 * and the object lies within 150 units. It then eases each child within 150 units toward the
 * target.
 */
using IxlaVel.Gaming.Engine;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This script handles all Magnet Effect
/// </summary>
public class MagnetEffect:_MagnetEffect { }

namespace IxlaVel.Gaming.Engine
{
    public abstract class _MagnetEffect:MonoBehaviour
    {
        public bool isVacume;
        public GameObject target;
        public List<Transform> childs;
        /// <summary>
        /// Static state shared by all instances: the last MagnetEffect call decides whether the
        /// effect is active and which object is the target.
        /// </summary>
        static bool isVacumeEffect = false;
        static string magnetObjectName = string.Empty;
        static GameObject targetObject;

        private float posX;
        private float posY;
        private float posZ;
        private Vector3 nPos;
        private Vector3 nextPos;
        public float DistanceThreshold = 3.5f;
        public Vector3 GroundDistance = new Vector3 (0f, 1.13f, 0f); 

        /// <summary>
        /// This will get all the child under the current object
        /// </summary>
        void Start()
        { 
            childs.AddRange(gameObject.GetComponentsInChildren<Transform>());

            if (childs.Count > 0)
                childs.RemoveAt(0);
            // Re-applies the current shared name so GameObject.Find looks for the target again; if
            // no name is set, this clears the shared state.
            MagnetEffect(magnetObjectName);
        }

        void Update()
        {
            if (targetObject)
                target = targetObject;
            CheckDistance();

            if (target && isVacume)
            {
                foreach (Transform obj in childs)
                {
                    if (obj == null)
                        continue;

                    if (Vector3.Distance(obj.position, target.transform.position) > 150f)
                        continue;
                    // Lerp with t = deltaTime × 8.5 moves each child that fraction of the
                    // remaining gap per frame, about 0.14 at 60 frames per second, toward the
                    // target position plus GroundDistance.
                    nPos = Vector3.Lerp(obj.position, target.transform.position + GroundDistance, Time.deltaTime * 8.5f);
                    obj.position = nPos;

                    // Within DistanceThreshold the child snaps to the target's own position,
                    // without the GroundDistance offset.
                    if (Vector3.Distance(obj.position, target.transform.position) < DistanceThreshold)
                    { 
                        obj.position = target.transform.position;
                    }
                }
            }
        }

        private void CheckDistance()
        {
            // This only ever sets isVacume to true; turning the shared effect off does not clear
            // it here.
            if (isVacumeEffect && target && Vector3.Distance(transform.position, target.transform.position) < 150f)
            {
                isVacume = true;
            }
        }

        /// <summary>
        /// Start or cancle Magnet effect
        /// </summary>
        /// <param name="objectName">name of the target object = will start the effect, Cancel or Off = make off the magnet effect</param>
        public static void MagnetEffect(string objectName)
        {
            if (objectName == null || string.IsNullOrEmpty(objectName) || objectName.ToLower() == "off" || objectName.ToLower() == "cancel")
            {
                isVacumeEffect = false;
                magnetObjectName = string.Empty;
                targetObject = null;
            }
            else
            {
                isVacumeEffect = true;
                magnetObjectName = objectName;
                targetObject = GameObject.Find(magnetObjectName);
            }
        }
    }

}
