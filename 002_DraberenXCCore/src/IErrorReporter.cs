/*
 * Contract for anything that accepts an error message as a plain string.
 */
namespace Draberen.XC.Core
{
    public interface IErrorReporter
    {
        void ReportError(string error);
    }
}
