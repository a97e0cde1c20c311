// Stand-in for Unity's Standard Assets (not their code): the first-person controller that
// scriptMenu switches on and off. Walking is done by the host (the example's look command).
namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : UnityEngine.MonoBehaviour { }
}
