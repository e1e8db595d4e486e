namespace Draberen.XC.Core.Models
{
    /// <summary>
    /// Anything kept in the local persist store; items of one type are matched by Id.
    /// </summary>
    public interface IPersistableObject
    {
        int Id { get; }
    }
}
