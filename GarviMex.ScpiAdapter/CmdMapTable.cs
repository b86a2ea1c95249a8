/*
 * Holds one command mapping entry, set only at initialization, that pairs a command and its
 * parameters with a target command, target parameters and an optional list of commands.
 */
using System.Collections.Generic;

namespace GarviMex.ScpiAdapter
{
    public class CmdMapTable
    {
        public string Cmd { get; init; }

        public IReadOnlyList<string> Params { get; init; }

        public string ScopxCmd { get; init; }

        public IReadOnlyList<string> GarviMexParams { get; init; }

        /// <summary>
        /// Defaults to false when an initializer leaves it unset.
        /// </summary>
        public bool IsMultiParams { get; init; } = false;

        public IReadOnlyList<string> GarvimexMutiCmd { get; init; }
    }
}
