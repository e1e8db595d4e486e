/*
 * Lists long-running operations: loading each kind of data, plus deleting skis.
 */
using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.Messages
{
    public enum OperationType
    {
        ActivitiesLoading,
        SkisLoading,
        MeasuresLoading,
        UserLoading,
        FactorySkisLoading,
        WeatherLoading,
        YouTubeLoading,
        DeleteSkis
    }
}
