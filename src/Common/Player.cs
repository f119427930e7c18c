using System.Collections.Generic;
using UnityEngine;
using Brarenia.Core.Common;
using Brarenia.Core.Configuration;

namespace Brarenia.ElvaRex.Common
{
    /// <summary>
    /// Represents the player.
    /// </summary>
    public class Player : Singleton<Player>
    {
        /// <summary>
        /// Player's head.
        /// </summary>
        public Transform Head;

        /// <summary>
        /// Player's body.
        /// </summary>
        public Transform Body;

        /// <summary>
        /// Angle under the player.
        /// </summary>
        public float SlopeAngle;

        /// <summary>
        /// What objects are around the player.
        /// </summary>
        public Dictionary<float, bool> CloseToSomething = new();

        /// <summary>
        /// Whether the player is on the ground or not.
        /// </summary>
        public bool Grounded;

        /// <summary>
        /// Config for the player.
        /// </summary>
        private PlayerConfig config;

        /// <summary>
        /// Sign up for the config.
        /// </summary>
        private void OnEnable() =>
            Service<ConfigurationManager>.OnServiceReady += service =>
                config = service.GetConfig<PlayerConfigFile>().ConfigData;

        /// <summary>
        /// Do some checks.
        /// </summary>
        private void FixedUpdate()
        {
            // Checks are skipped until the configuration service has delivered the player config.
            if (config == null) return;

            CheckGroundAndSlope();
            CheckObjectsAround();
        }

        /// <summary>
        /// Check if the player is gounded and the slope it is standing in.
        /// </summary>
        private void CheckGroundAndSlope()
        {
            Vector3 up = Body.up;
            Vector3 bodyPosition = Body.position;
            Grounded = false;

            // A grid of rays with Interval spacing, from -Interval to +Interval on x and z; with
            // 0.5 that is a 3x3 grid of 9 rays.
            for (float x = -config.GroundRaycastInterval;
                 x <= config.GroundRaycastInterval;
                 x += config.GroundRaycastInterval)
            for (float z = -config.GroundRaycastInterval;
                 z <= config.GroundRaycastInterval;
                 z += config.GroundRaycastInterval)
            {
                Vector3 origin = bodyPosition;
                origin.x += x;
                origin.z += z;

                if (Physics.Raycast(origin, -up, out RaycastHit hit, config.GroundRaycastDistance))
                {
                    Grounded = true;
                    UnityEngine.Debug.DrawRay(origin, -up * hit.distance, Color.blue);

                    // Only the centre ray sets the slope; exact zero is reached because -0.5 + 0.5
                    // is exact in floating point.
                    if (x == 0 && z == 0) SlopeAngle = Vector3.Angle(hit.normal, up);
                }
            }

            // When no ray hits, the slope is reset so a stale angle does not carry into the air.
            SlopeAngle = Grounded ? SlopeAngle : 0;
        }

        /// <summary>
        /// Check for objects around the player that might block its rotation or movement.
        /// </summary>
        private void CheckObjectsAround()
        {
            Vector3 direction = Body.forward;
            Vector3 origin = Body.position;

            // The loop includes both 0 and 360, so with 45 it casts 9 rays and two of them share a
            // direction.
            for (float angle = 0; angle <= 360; angle += config.ObjectsAroundRaycastInterval)
            {
                Vector3 rotatedDirection = Quaternion.AngleAxis(angle, Vector3.up) * direction;

                // Layer 8 is left out of the mask, so nothing on that layer counts as an obstacle.
                int layerMask = ~(1 << 8);

                if (!Physics.Raycast(origin, rotatedDirection, out RaycastHit hit,
                        config.ObjectAroundRaycastDistance, layerMask))
                {
                    // Keys are float angles, so lookups must produce exactly the same multiples of
                    // the interval.
                    CloseToSomething[angle] = false;
                    continue;
                }

                CloseToSomething[angle] = true;
                UnityEngine.Debug.DrawRay(origin, rotatedDirection * hit.distance, Color.green);
            }
        }

        /// <summary>
        /// Is there an obstacle in the given direction.
        /// </summary>
        /// <param name="x">Local x.</param>
        /// <param name="z">Local z.</param>
        /// <returns>True if the player should not move because of the input.</returns>
        public bool ObstacleInDirection(float x, float z)
        {
            // Until the config is delivered nothing was sampled, so every direction is blocked.
            if (config == null) return true;

            Transform playerTransform = transform;
            Vector3 rotatedDirection = playerTransform.rotation * new Vector3(x, 0, z);
            float angle = Brarenia.Core.Common.Utils.SimplifyAngle(Vector3.SignedAngle(transform.forward, rotatedDirection, playerTransform.up));

            // Get the closest angle in the interval.
            int angleInteger = (int) (angle / config.ObjectsAroundRaycastInterval);
            float remainder = angle % config.ObjectsAroundRaycastInterval;
            float modifiedAngle = remainder <= config.ObjectsAroundRaycastInterval / 2
                ? config.ObjectsAroundRaycastInterval * angleInteger
                : config.ObjectsAroundRaycastInterval * (angleInteger + 1);

            // An angle that was never sampled counts as blocked, including before the first
            // FixedUpdate.
            return !CloseToSomething.ContainsKey(modifiedAngle) || CloseToSomething[modifiedAngle];
        }

        /// <summary>
        /// Tp the player.
        /// </summary>
        /// <param name="position">Position.</param>
        /// <param name="rotation">Rotation.</param>
        public void Teleport(Vector3 position, Vector3 rotation)
        {
            // Local values are used, so position and rotation are relative to the parent if the
            // player has one.
            transform.localPosition = position;
            transform.localRotation = Quaternion.Euler(rotation);
        }
    }
}
