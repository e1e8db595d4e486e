using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
public class tidalwater
{
	private string unitField;

	private string tidalField;

	private string weathercorrectionField;

	[XmlAttribute()]
	public string unit
	{
		get { return this.unitField; }
		set { this.unitField = value; }
	}

	[XmlAttribute(DataType = "integer")]
	public string tidal
	{
		get { return this.tidalField; }
		set { this.tidalField = value; }
	}

	[XmlAttribute(DataType = "integer")]
	public string weathercorrection
	{
		get { return this.weathercorrectionField; }
		set { this.weathercorrectionField = value; }
	}
}
