using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

[Serializable()]
[DebuggerStepThrough()]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
public class uv
{
	private unit_value uvi_clearField;

	private unit_value uvi_partly_cloudyField;

	private unit_value uvi_cloudyField;

	private unit_value uvi_forecastField;

	private unit_value ozonField;

	private unit_value snowcoverField;

	private unit_value cloudcoverField;

	private unit_value albedoField;

	private unit_value solar_zenithField;

	public unit_value uvi_clear
	{
		get { return this.uvi_clearField; }
		set { this.uvi_clearField = value; }
	}

	public unit_value uvi_partly_cloudy
	{
		get { return this.uvi_partly_cloudyField; }
		set { this.uvi_partly_cloudyField = value; }
	}

	public unit_value uvi_cloudy
	{
		get { return this.uvi_cloudyField; }
		set { this.uvi_cloudyField = value; }
	}

	public unit_value uvi_forecast
	{
		get { return this.uvi_forecastField; }
		set { this.uvi_forecastField = value; }
	}

	public unit_value ozon
	{
		get { return this.ozonField; }
		set { this.ozonField = value; }
	}

	public unit_value snowcover
	{
		get { return this.snowcoverField; }
		set { this.snowcoverField = value; }
	}

	public unit_value cloudcover
	{
		get { return this.cloudcoverField; }
		set { this.cloudcoverField = value; }
	}

	public unit_value albedo
	{
		get { return this.albedoField; }
		set { this.albedoField = value; }
	}

	public unit_value solar_zenith
	{
		get { return this.solar_zenithField; }
		set { this.solar_zenithField = value; }
	}
}
