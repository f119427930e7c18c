/*
 * Asset type holding an InputConfig, created through the editor's asset menu and loaded by
 * InputUtilsService.
 */
using UnityEngine;
using Brarenia.Core.Configuration;

namespace Brarenia.ElvaRex.Input
{
    [CreateAssetMenu(fileName = "InputConfig", menuName = "Brarenia/ElvaRex/Configuration/Input")]
    public class InputConfigFile : ConfigFile<InputConfig>
    {
    }
}
