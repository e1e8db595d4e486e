/*
 * Declares a main-thread check, plus the strategy the platform chooses for changing observable
 * collections.
 */
namespace Draberen.XC.Core.Interfaces
{
    public enum ObservableCollectionStrategies
    {
        IgnoreThread,
        ChangeOnMainThread,
        CreateNewInstance
    };

    public interface IMainThreadUtils
    {
        bool IsOnMainThread();

        ObservableCollectionStrategies ObservableCollectionStrategy { get; }
    }
}
