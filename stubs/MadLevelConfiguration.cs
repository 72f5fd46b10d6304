// Stand-in for the Mad Level Manager kit's level configuration: it only records being the active one.
namespace MadLevelManager
{
	public class MadLevelConfiguration
	{
		public bool active;
	}
}
