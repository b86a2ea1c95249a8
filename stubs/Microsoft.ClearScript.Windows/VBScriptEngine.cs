// Stand-in for ClearScript's VBScriptEngine (Microsoft.ClearScript.Windows), which drives the Windows
// VBScript host component (vbscript.dll). That component does not exist here: host objects are
// accepted, and running a script throws NotSupportedException, which the caller reports.
namespace Microsoft.ClearScript.Windows
{
    public class VBScriptEngine : IDisposable
    {
        private readonly Dictionary<string, object> _HostObjects = new();

        public void AddHostObject(string itemName, object target) => _HostObjects[itemName] = target;

        public void Execute(string code) =>
            throw new NotSupportedException("The VBScript engine (vbscript.dll) is not available on this machine.");

        public void Dispose() => _HostObjects.Clear();
    }
}
