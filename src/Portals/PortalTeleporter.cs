using UnityEngine;
using Brarenia.Core.Common;
using Brarenia.ElvaRex.Common;

namespace Brarenia.ElvaRex.Portals
{
    /// <summary>
    /// Teleport the player from one portal to another.
    /// </summary>
    public class PortalTeleporter : MonoBehaviour
    {
        /// <summary>
        /// The player.
        /// </summary>
        private Transform player;

        /// <summary>
        /// Receiving position.
        /// </summary>
        private Transform receiver;

        /// <summary>
        /// Player is overlapping the portal.
        /// </summary>
        private bool playerIsOverlapping;

        /// <summary>
        /// Player already tried to teleport once.
        /// </summary>
        private bool triedOnce;

        /// <summary>
        /// Activate this teleporter.
        /// </summary>
        /// <param name="target">Target portal.</param>
        public void Activate(PortalTarget target)
        {
            // Update reads receiver and player, so a trigger before the first Activate would
            // dereference null.
            receiver = target.TargetPosition;
            player = Singleton<Player>.Instance.transform;
        }

        /// <summary>
        /// Teleport fires once per overlap, and playerIsOverlapping is cleared right after it.
        /// </summary>
        private void Update()
        {
            // If player overlapped and havent tried to teleport, do it.
            if (!playerIsOverlapping || triedOnce) return;

            Transform originTransform = transform;
            Quaternion incomingRotation = originTransform.rotation;
            Quaternion sendingRotation = receiver.rotation;

            // The yaw gap between the two portals turns the player's offset; for example a portal
            // at 0 and a receiver at 90 turn the offset by 90 degrees.
            float yDifference = sendingRotation.eulerAngles.y - incomingRotation.eulerAngles.y;
            Vector3 relativePosition = player.position - originTransform.position;
            relativePosition = Quaternion.Euler(0, yDifference, 0) * relativePosition;
            Vector3 newPosition = receiver.position + relativePosition;

            Vector3 incomingRotationEuler = incomingRotation.eulerAngles;
            Vector3 playerRotationEuler = player.rotation.eulerAngles;

            // Only yaw carries over; pitch and roll come from the receiver alone.
            Vector3 rotationDifferences = new()
            {
                x = 0, y = playerRotationEuler.y - incomingRotationEuler.y, z = 0
            };

            Vector3 newRotation = sendingRotation.eulerAngles + rotationDifferences;

            Singleton<Player>.Instance.Teleport(newPosition, newRotation);
            // Clearing the flag keeps the player from bouncing back until a new trigger enter
            // occurs.
            playerIsOverlapping = false;
        }

        /// <summary>
        /// Check if the player is overlapping the portal.
        /// </summary>
        /// <param name="other">Other collider.</param>
        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Player")) playerIsOverlapping = true;
        }

        /// <summary>
        /// Player has stopped overlapping the portal.
        /// </summary>
        /// <param name="other">Other collider.</param>
        private void OnTriggerExit(Collider other)
        {
            if (!other.CompareTag("Player")) return;

            playerIsOverlapping = false;
            // Leaving the trigger resets both flags, so the portal can fire again on the next
            // entry.
            triedOnce = false;
        }
    }
}
