using Brarenia.Core.Common;
using Brarenia.Core.Gui;

namespace Brarenia.ElvaRex.GUI
{
    /// <summary>
    /// Close the game when clicked.
    /// </summary>
    public class CloseGameOnButtonClick : ActionOnButtonClick
    {
        /// <summary>
        /// Close the game.
        /// </summary>
        protected override void ButtonClicked() => Brarenia.Core.Common.Utils.CloseGame();
    }
}
