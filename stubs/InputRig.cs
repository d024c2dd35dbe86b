// Stand-in for Control Freak 2's InputRig, the on-screen touch controls' root: an empty component.
namespace ControlFreak2
{
	public class InputRig : UnityEngine.MonoBehaviour
	{
	}
}
