using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

[Serializable()]
[GeneratedCode("xsd", "4.0.30319.17929")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public class score
{
	private string unitField;
	private string overallField;
	private string very_goodField;
	private string goodField;
	private string mediocreField;

	[XmlAttribute()]
	public string unit
	{
		get { return this.unitField; }
		set { this.unitField = value; }
	}

	[XmlAttribute(DataType = "integer")]
	public string overall
	{
		get { return this.overallField; }
		set { this.overallField = value; }
	}

	[XmlAttribute(DataType = "integer")]
	public string very_good
	{
		get { return this.very_goodField; }
		set { this.very_goodField = value; }
	}

	[XmlAttribute(DataType = "integer")]
	public string good
	{
		get { return this.goodField; }
		set { this.goodField = value; }
	}

	[XmlAttribute(DataType = "integer")]
	public string mediocre
	{
		get { return this.mediocreField; }
		set { this.mediocreField = value; }
	}
}
