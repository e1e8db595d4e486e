using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
public class cloudiness
{
	private string eightsField;

	private string percentField;

	private string idField;

	[XmlAttribute(DataType = "integer")]
	public string eights
	{
		get { return this.eightsField; }
		set { this.eightsField = value; }
	}

	[XmlAttribute()]
	public string percent
	{
		get { return this.percentField; }
		set { this.percentField = value; }
	}

	[XmlAttribute()]
	public string id
	{
		get { return this.idField; }
		set { this.idField = value; }
	}
}
