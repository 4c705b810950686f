// Stand-in for the Unity engine (UnityEngine): what a coroutine yields and gets.
namespace UnityEngine
{
    public class YieldInstruction { }

    public class Coroutine : YieldInstruction { internal Coroutine() { } }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
