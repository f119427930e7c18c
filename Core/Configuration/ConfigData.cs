using System;

namespace Brarenia.Core.Configuration
{
    /// <summary>
    /// Base of the config classes.
    /// </summary>
    [Serializable]
    public class ConfigData
    {
    }
}
