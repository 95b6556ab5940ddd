using System;
using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
[System.Xml.Serialization.XmlRootAttribute("Request", Namespace="http://schemas.example/sync/XMLSchema.xsd", IsNullable=false)]
public class RequestType {
	
	private Metadata metadataField;
	
	private Authentification authentificationField;
	
	private object itemField;
	
	private ItemChoiceType itemElementNameField;

	private string querysafeuuidField;

	/// <remarks/>
	public Metadata metadata {
		get => metadataField;
		set => metadataField = value;
	}
	
	/// <remarks/>
	public Authentification authentification {
		get => authentificationField;
		set => authentificationField = value;
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute("upsatesafe", typeof(Safe))]
	[System.Xml.Serialization.XmlElementAttribute("uploadpasswords", typeof(Safe))]
	[System.Xml.Serialization.XmlElementAttribute("getpasswordsyncids", typeof(bool))]
	[System.Xml.Serialization.XmlElementAttribute("deletesafe", typeof(Safe))]
	[System.Xml.Serialization.XmlElementAttribute("getexistingsafes", typeof(bool))]
	[System.Xml.Serialization.XmlElementAttribute("createsafe", typeof(Safe))]
	[System.Xml.Serialization.XmlElementAttribute("userrequest", typeof(UserRequest))]
	[System.Xml.Serialization.XmlElementAttribute("shortpasswordsrequest", typeof(ShortPasswordInfos))]
	[System.Xml.Serialization.XmlElementAttribute("accountpasswordrequest", typeof(AccountPasswordRequest))]
	[System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
	public object Item {
		get => itemField;
		set => itemField = value;
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public ItemChoiceType ItemElementName {
		get => itemElementNameField;
		set => itemElementNameField = value;
	}

	/// <remarks/>
	public string querysafeuuid {
		get => querysafeuuidField;
		set => querysafeuuidField = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class Metadata {
	
	private float clientversionField;
	
	private int protocolversionField;
	
	private string clientlanguageField;
	
	/// <remarks/>
	public float clientversion {
		get => clientversionField;
		set => clientversionField = value;
	}
	
	/// <remarks/>
	public int protocolversion {
		get => protocolversionField;
		set => protocolversionField = value;
	}
	
	/// <remarks/>
	public string clientlanguage {
		get => clientlanguageField;
		set => clientlanguageField = value;
	}
}
