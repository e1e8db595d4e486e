using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

[Serializable()]
[DebuggerStepThrough()]
[GeneratedCode("xsd", "4.0.30319.17929")]
[DesignerCategory("code")]
public class modelType
{
	private string nameField;
	private string terminField;
	private string runendedField;
	private string nextrunField;
	private string fromField;
	private string toField;

	[XmlAttribute]
	public string name
	{
		get { return this.nameField; }
		set { this.nameField = value; }
	}

	[XmlAttribute]
	public string termin
	{
		get { return this.terminField; }
		set { this.terminField = value; }
	}

	[XmlAttribute]
	public string runended
	{
		get { return this.runendedField; }
		set { this.runendedField = value; }
	}

	[XmlAttribute]
	public string nextrun
	{
		get { return this.nextrunField; }
		set { this.nextrunField = value; }
	}

	[XmlAttribute]
	public string from
	{
		get { return this.fromField; }
		set { this.fromField = value; }
	}

	[XmlAttribute]
	public string to
	{
		get { return this.toField; }
		set { this.toField = value; }
	}
}
