using System.Collections.Generic;

namespace LotteryBox.Common
{
    /// <summary>
    /// The app's managers, one instance for the app
    /// </summary>
    public class Management
    {
        /// <summary>
        /// Created once, when the type is first used.
        /// </summary>
        public static Management Instance { get; } = new Management();

        public readonly FormVariableManager formVariableManager = new FormVariableManager();
    }

    /// <summary>
    /// Values shared by the forms (entry colors, ...), by key
    /// </summary>
    public class FormVariableManager
    {
        readonly Dictionary<string, string> variables = new Dictionary<string, string>();

        /// <summary>
        /// The indexer adds or overwrites, so repeating a key never throws; a null key throws.
        /// </summary>
        public void Set(string key, string value) => variables[key] = value;
    }
}
