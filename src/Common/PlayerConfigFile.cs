/*
 * Asset type holding a PlayerConfig, creatable from the editor's asset menu.
 */
using UnityEngine;
using Brarenia.Core.Configuration;

namespace Brarenia.ElvaRex.Common
{
    [CreateAssetMenu(menuName = "Brarenia/ElvaRex/Configuration/Player", fileName = "PlayerConfig")]
    public class PlayerConfigFile : ConfigFile<PlayerConfig>
    {
    }
}
