using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
public class temperature
{
	private string unitField;

	private decimal valueField;

	private string idField;

	[XmlAttribute()]
	public string unit
	{
		get { return this.unitField; }
		set { this.unitField = value; }
	}

	[XmlAttribute()]
	public decimal value
	{
		get { return this.valueField; }
		set { this.valueField = value; }
	}

	[XmlAttribute()]
	public string id
	{
		get { return this.idField; }
		set { this.idField = value; }
	}
}
