using UnityEngine;
using UnityEngine.UI;

namespace Brarenia.Core.Gui
{
    /// <summary>
    /// Does something when the button on this object is clicked.
    /// </summary>
    public abstract class ActionOnButtonClick : MonoBehaviour
    {
        /// <summary>
        /// Listen to the button.
        /// </summary>
        private void OnEnable() => GetComponent<Button>().onClick.AddListener(ButtonClicked);

        /// <summary>
        /// Stop listening to the button.
        /// </summary>
        private void OnDisable() => GetComponent<Button>().onClick.RemoveListener(ButtonClicked);

        /// <summary>
        /// The action on click.
        /// </summary>
        protected abstract void ButtonClicked();
    }
}
