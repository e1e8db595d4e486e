using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

[Serializable]
[XmlType(AnonymousType = true)]
[GeneratedCode("xsd", "4.0.30319.17929")]
public enum productTypeClass
{
    pointData,
    extremes,
    forestfireindex,
    uvforecast,
    tidalwater,
    buoy,
    stavernodden,
    seaapproachforecast,
    temperatureverification
}

[Serializable]
[XmlType(AnonymousType = true)]
[GeneratedCode("xsd", "4.0.30319.17929")]
public enum timeTypeDatatype
{
    observation,
    forecast
}
