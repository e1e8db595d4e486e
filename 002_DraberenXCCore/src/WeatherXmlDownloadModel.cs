using System.Xml.Serialization;
using System.Xml;


[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public partial class locationTypeForestfire {
    
    private string unitField;
    
    private string valueField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string unit {
        get {
            return this.unitField;
        }
        set {
            this.unitField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class timeType {
    
    private locationType[] locationField;
    
    private System.DateTime fromField;
    
    private System.DateTime toField;
    
    private timeTypeDatatype datatypeField;
    
    private bool datatypeFieldSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute("location")]
    public locationType[] location {
        get {
            return this.locationField;
        }
        set {
            this.locationField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime from {
        get {
            return this.fromField;
        }
        set {
            this.fromField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime to {
        get {
            return this.toField;
        }
        set {
            this.toField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public timeTypeDatatype datatype {
        get {
            return this.datatypeField;
        }
        set {
            this.datatypeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool datatypeSpecified {
        get {
            return this.datatypeFieldSpecified;
        }
        set {
            this.datatypeFieldSpecified = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class productType {
    
    private timeType[] timeField;
    
    private productTypeClass classField;
    
    [System.Xml.Serialization.XmlElementAttribute("time")]
    public timeType[] time {
        get {
            return this.timeField;
        }
        set {
            this.timeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public productTypeClass @class {
        get {
            return this.classField;
        }
        set {
            this.classField = value;
        }
    }
}
