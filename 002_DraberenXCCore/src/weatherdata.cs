using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
[XmlType(AnonymousType = true)]
[XmlRoot(Namespace = "", IsNullable = false)]
public partial class weatherdata
{
	private productType[] productField;

	[XmlElement("product")]
	public productType[] product
	{
		get { return this.productField; }
		set { this.productField = value; }
	}
}

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
[XmlType(AnonymousType = true)]
public class locationTypeSymbol
{
	private string idField;

	[XmlAttribute()]
	public string id
	{
		get { return this.idField; }
		set { this.idField = value; }
	}
}

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
public class groundcover
{
}

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
public class windspeed
{
}

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
[XmlType(AnonymousType = true)]
public class locationTypeWindDirection
{
}

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
[XmlType(AnonymousType = true)]
public class locationTypeStateOfTheSea
{
}

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
[XmlType(AnonymousType = true)]
public class locationTypeSnowDepth
{
}

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
[XmlType(AnonymousType = true)]
public class locationTypeWeather
{
}
