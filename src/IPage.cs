/*
 * Any page whose controller needs nothing but its navigation.
 */
namespace Raltetor
{
    public interface IPage
    {
        INavigation navigation { get; }
    }
}
