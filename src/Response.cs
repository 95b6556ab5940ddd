using System;
using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class ResponseStatusId {
	
	private int responseidField;
	
	private string messageField;
	
	/// <remarks/>
	public int responseid {
		get => responseidField;
		set => responseidField = value;
	}
	
	/// <remarks/>
	public string message {
		get => messageField;
		set => messageField = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class ResponseMetadata {
	
	private float minimumclientversionField;
	
	private int minimumprotocolversionField;
	
	private string emailField;
	
	/// <remarks/>
	public float minimumclientversion {
		get => minimumclientversionField;
		set => minimumclientversionField = value;
	}
	
	/// <remarks/>
	public int minimumprotocolversion {
		get => minimumprotocolversionField;
		set => minimumprotocolversionField = value;
	}
	
	/// <remarks/>
	public string email {
		get => emailField;
		set => emailField = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class AccountPasswordRequest {
	
	private string emailField;
	
	private string usernameField;
	
	private string requestpinField;
	
	private string newpasswordField;
	
	/// <remarks/>
	public string email {
		get => emailField;
		set => emailField = value;
	}
	
	/// <remarks/>
	public string username {
		get => usernameField;
		set => usernameField = value;
	}
	
	/// <remarks/>
	public string requestpin {
		get => requestpinField;
		set => requestpinField = value;
	}
	
	/// <remarks/>
	public string newpassword {
		get => newpasswordField;
		set => newpasswordField = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class AdditionalField {
	
	private string uuidField;
	
	private string titleField;
	
	private string contentField;
	
	private int datatypeField;
	
	/// <remarks/>
	public string uuid {
		get => uuidField;
		set => uuidField = value;
	}
	
	/// <remarks/>
	public string title {
		get => titleField;
		set => titleField = value;
	}
	
	/// <remarks/>
	public string content {
		get => contentField;
		set => contentField = value;
	}
	
	/// <remarks/>
	public int datatype {
		get => datatypeField;
		set => datatypeField = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class Category {
	
	private string uuidField;
	
	private string titleField;
	
	/// <remarks/>
	public string uuid {
		get => uuidField;
		set => uuidField = value;
	}
	
	/// <remarks/>
	public string title {
		get => titleField;
		set => titleField = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class Icon {
	
	private string uuidField;
	
	private string nameField;
	
	private Uri uriField;
	
	/// <remarks/>
	public string uuid {
		get => uuidField;
		set => uuidField = value;
	}
	
	/// <remarks/>
	public string name {
		get => nameField;
		set => nameField = value;
	}
	
	/// <remarks/>
	public Uri uri {
		get => uriField;
		set => uriField = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class Uri {
	
	private string uuidField;
	
	private int typeField;
	
	private string addressField;
	
	private Icon iconField;
	
	/// <remarks/>
	public string uuid {
		get => uuidField;
		set => uuidField = value;
	}
	
	/// <remarks/>
	public int type {
		get => typeField;
		set => typeField = value;
	}
	
	/// <remarks/>
	public string address {
		get => addressField;
		set => addressField = value;
	}
	
	/// <remarks/>
	public Icon icon {
		get => iconField;
		set => iconField = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class User {
	
	private string uuidField;
	
	private string emailField;
	
	private string usernameField;
	
	/// <remarks/>
	public string uuid {
		get => uuidField;
		set => uuidField = value;
	}
	
	/// <remarks/>
	public string email {
		get => emailField;
		set => emailField = value;
	}
	
	/// <remarks/>
	public string username {
		get => usernameField;
		set => usernameField = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class PasswordEntry {
	
	private int updateactionField;
	
	private bool updateactionFieldSpecified;
	
	private string uuidField;
	
	private string syncidField;
	
	private string passwordField;
	
	private string titleField;
	
	private string commentField;
	
	private User userField;
	
	private Uri uriField;
	
	private Category categoryField;
	
	private AdditionalField[] additionalfieldsField;
	
	/// <remarks/>
	public int updateaction {
		get => updateactionField;
		set => updateactionField = value;
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool updateactionSpecified {
		get => updateactionFieldSpecified;
		set => updateactionFieldSpecified = value;
	}

	/// <remarks/>
	public string uuid {
		get => uuidField;
		set => uuidField = value;
	}
	
	/// <remarks/>
	public string syncid {
		get => syncidField;
		set => syncidField = value;
	}
	
	/// <remarks/>
	public string password {
		get => passwordField;
		set => passwordField = value;
	}
	
	/// <remarks/>
	public string title {
		get => titleField;
		set => titleField = value;
	}
	
	/// <remarks/>
	public string comment {
		get => commentField;
		set => commentField = value;
	}
	
	/// <remarks/>
	public User user {
		get => userField;
		set => userField = value;
	}
	
	/// <remarks/>
	public Uri uri {
		get => uriField;
		set => uriField = value;
	}
	
	/// <remarks/>
	public Category category {
		get => categoryField;
		set => categoryField = value;
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute("additionalfields")]
	public AdditionalField[] additionalfields {
		get => additionalfieldsField;
		set => additionalfieldsField = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class Safe {
	
	private string uuidField;
	
	private string safenameField;
	
	private string syncidField;
	
	private int avataridField;
	
	private string passwordhashField;
	
	private PasswordEntry[] passwordentriesField;
	
	/// <remarks/>
	public string uuid {
		get => uuidField;
		set => uuidField = value;
	}
	
	/// <remarks/>
	public string safename {
		get => safenameField;
		set => safenameField = value;
	}
	
	/// <remarks/>
	public string syncid {
		get => syncidField;
		set => syncidField = value;
	}
	
	/// <remarks/>
	public int avatarid {
		get => avataridField;
		set => avataridField = value;
	}
	
	/// <remarks/>
	public string passwordhash {
		get => passwordhashField;
		set => passwordhashField = value;
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute("passwordentries")]
	public PasswordEntry[] passwordentries {
		get => passwordentriesField;
		set => passwordentriesField = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class ShortPasswordInfo {
	
	private string uuidField;
	
	private string syncidField;
	
	private int lastserveractionField;
	
	private bool lastserveractionFieldSpecified;
	
	/// <remarks/>
	public string uuid {
		get => uuidField;
		set => uuidField = value;
	}
	
	/// <remarks/>
	public string syncid {
		get => syncidField;
		set => syncidField = value;
	}
	
	/// <remarks/>
	public int lastserveraction {
		get => lastserveractionField;
		set => lastserveractionField = value;
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlIgnoreAttribute()]
	public bool lastserveractionSpecified {
		get => lastserveractionFieldSpecified;
		set => lastserveractionFieldSpecified = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class ShortPasswordInfos {
	
	private string safeuuidField;
	
	private ShortPasswordInfo[] pwinfoField;
	
	/// <remarks/>
	public string safeuuid {
		get => safeuuidField;
		set => safeuuidField = value;
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute("pwinfo")]
	public ShortPasswordInfo[] pwinfo {
		get => pwinfoField;
		set => pwinfoField = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class UserRequest {
	
	private bool updateuserrequestField;
	
	private bool createuserrequestField;
	
	private bool deleteuserrequestField;
	
	private string passwordField;
	
	private string usernameField;
	
	private string emailField;
	
	/// <remarks/>
	public bool updateuserrequest {
		get => updateuserrequestField;
		set => updateuserrequestField = value;
	}
	
	/// <remarks/>
	public bool createuserrequest {
		get => createuserrequestField;
		set => createuserrequestField = value;
	}
	
	/// <remarks/>
	public bool deleteuserrequest {
		get => deleteuserrequestField;
		set => deleteuserrequestField = value;
	}
	
	/// <remarks/>
	public string password {
		get => passwordField;
		set => passwordField = value;
	}
	
	/// <remarks/>
	public string username {
		get => usernameField;
		set => usernameField = value;
	}
	
	/// <remarks/>
	public string email {
		get => emailField;
		set => emailField = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
public class Authentification {
	
	private string usernameField;
	
	private string passwordField;
	
	/// <remarks/>
	public string username {
		get => usernameField;
		set => usernameField = value;
	}
	
	/// <remarks/>
	public string password {
		get => passwordField;
		set => passwordField = value;
	}
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd")]
[System.Xml.Serialization.XmlRootAttribute("Response", Namespace="http://schemas.example/sync/XMLSchema.xsd", IsNullable=false)]
public class ResponseType {
	
	private ResponseMetadata metadataField;
	
	private ResponseStatusId[] statusField;
	
	private RequestType originalrequestField;
	
	private object[] itemsField;
	
	private ItemsChoiceType[] itemsElementNameField;
	
	/// <remarks/>
	public ResponseMetadata metadata {
		get => metadataField;
		set => metadataField = value;
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute("status")]
	public ResponseStatusId[] status {
		get => statusField;
		set => statusField = value;
	}
	
	/// <remarks/>
	public RequestType originalrequest {
		get => originalrequestField;
		set => originalrequestField = value;
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute("existingsafes", typeof(Safe))]
	[System.Xml.Serialization.XmlElementAttribute("safe", typeof(Safe))]
	[System.Xml.Serialization.XmlElementAttribute("shortpasswordinfo", typeof(ShortPasswordInfos))]
	[System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
	public object[] Items {
		get => itemsField;
		set => itemsField = value;
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlIgnoreAttribute()]
	[System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
	public ItemsChoiceType[] ItemsElementName {
		get => itemsElementNameField;
		set => itemsElementNameField = value;
	}
}
