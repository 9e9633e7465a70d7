// Stand-in for Unity's WWW: there is no network here, so a request completes at once without
// error and touches no network.
namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        public readonly string url;

        public WWW(string url) { this.url = url; }

        public string error => null;

        public override bool keepWaiting => false;
    }
}
