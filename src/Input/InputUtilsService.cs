using Rewired;
using Brarenia.Core.Common;
using Brarenia.Core.Configuration;
using Brarenia.Core.Debug;

namespace Brarenia.ElvaRex.Input
{
    /// <summary>
    /// Service that handles input stuff.
    /// </summary>
    public class InputUtilsService : Service<InputUtilsService>
    {
        /// <summary>
        /// Reference for the configuration service.
        /// </summary>
        private ConfigurationManager configurationManager;

        /// <summary>
        /// The rewired player.
        /// </summary>
        public Player Player { get; private set; }

        /// <summary>
        /// The config.
        /// </summary>
        public InputConfig InputConfig { get; private set; }

        /// <summary>
        /// Sign up for the config service.
        /// </summary>
        private void OnEnable()
        {
            Logger.LogInfo("Initializing Input Utils Service...", this);
            // Initialization waits for the configuration service, because the Rewired player name
            // comes from the config.
            Service<ConfigurationManager>.OnServiceReady += ConfigServiceReady;
        }

        /// <summary>
        /// Load the config, get the rewired player and mark the service as ready.
        /// </summary>
        private void ConfigServiceReady(ConfigurationManager service)
        {
            configurationManager = service;
            InputConfig = configurationManager.GetConfig<InputConfigFile>().ConfigData;
            // The player is looked up by the name in the config, which defaults to "System".
            Player = ReInput.players.GetPlayer(InputConfig.RewiredPlayer);

            Logger.LogInfo("Input Utils Service initialized.", this);
            // Ready is called only after Player and InputConfig are set, so subscribers always see
            // both filled.
            Ready();
        }
    }
}
