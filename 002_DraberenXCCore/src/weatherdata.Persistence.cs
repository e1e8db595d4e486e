using System.Xml.Serialization;
using Draberen.XC.Core.Models;

/// <summary>
/// Lets a downloaded forecast be kept in the local persist store. Id is not part of the forecast
/// XML.
/// </summary>
public partial class weatherdata : IPersistableObject
{
	[XmlIgnore]
	public int Id { get; set; }
}
