using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
public class metaType
{
	private modelType[] modelField;

	private string licenseurlField;

	[XmlElement("model")]
	public modelType[] model
	{
		get { return modelField; }
		set { modelField = value; }
	}

	[XmlAttribute(DataType = "anyURI")]
	public string licenseurl
	{
		get { return licenseurlField; }
		set { licenseurlField = value; }
	}
}
