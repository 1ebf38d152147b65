using Xamarin.Forms;

namespace LotteryBox
{
    /// <summary>Resolves the services that the platform registers with [assembly: Dependency]</summary>
    public class DependencyContainer
    {
        /// <summary>
        /// Returns null when nothing is registered for T.
        /// </summary>
        public T Resolve<T>() where T : class => DependencyService.Get<T>();
    }
}
