using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
public class unit_value
{
	private string unitField;

	private float valueField;

	[XmlAttribute()]
	public string unit
	{
		get { return this.unitField; }
		set { this.unitField = value; }
	}

	[XmlAttribute()]
	public float value
	{
		get { return this.valueField; }
		set { this.valueField = value; }
	}
}
