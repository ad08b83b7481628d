// Stand-in for the Utilities library: the view declares these two fields and calls nothing on them.
namespace Utilities
{
    public class WindowStateManager
    {
    }

    public class MruManager
    {
    }
}
