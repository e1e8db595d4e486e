using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
public class precipitation
{
	private string unitField;

	private decimal valueField;

	private float minvalueField;

	private bool minvalueFieldSpecified;

	private float maxvalueField;

	private bool maxvalueFieldSpecified;

	private float probabilityField;

	private bool probabilityFieldSpecified;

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
	public float minvalue
	{
		get { return this.minvalueField; }
		set { this.minvalueField = value; }
	}

	[XmlIgnore()]
	public bool minvalueSpecified
	{
		get { return this.minvalueFieldSpecified; }
		set { this.minvalueFieldSpecified = value; }
	}

	[XmlAttribute()]
	public float maxvalue
	{
		get { return this.maxvalueField; }
		set { this.maxvalueField = value; }
	}

	[XmlIgnore()]
	public bool maxvalueSpecified
	{
		get { return this.maxvalueFieldSpecified; }
		set { this.maxvalueFieldSpecified = value; }
	}

	[XmlAttribute()]
	public float probability
	{
		get { return this.probabilityField; }
		set { this.probabilityField = value; }
	}

	[XmlIgnore()]
	public bool probabilitySpecified
	{
		get { return this.probabilityFieldSpecified; }
		set { this.probabilityFieldSpecified = value; }
	}

	[XmlAttribute()]
	public string id
	{
		get { return this.idField; }
		set { this.idField = value; }
	}
}
