/*
 * Tunable values that Player reads each physics step for its ground and obstacle raycasts, plus
 * camera rotation limits.
 */
using System;
using UnityEngine;
using Brarenia.Core.Configuration;

namespace Brarenia.ElvaRex.Common
{
    [Serializable]
    public class PlayerConfig : ConfigData
    {
        [Range(90, 180)] public float MinCameraRotation = 90;
        [Range(180, 270)] public float MaxCameraRotation = 270;
        /// <summary>
        /// Grid spacing: offsets -0.5, 0 and 0.5 on x and z give nine downward ground rays.
        /// </summary>
        public float GroundRaycastInterval = 0.5f;
        public float GroundRaycastDistance = 1.2f;
        public float ObjectsAroundRaycastInterval = 45;
        public float ObjectAroundRaycastDistance = 0.6f;
    }
}
