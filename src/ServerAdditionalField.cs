/*
 * Wraps one AdditionalField message element as a read-only object, either built from four values
 * or taken from a parsed response. GetServerObject hands that same element back so it can be
 * placed into an outgoing password entry.
 */
using SafeLib;

namespace ApmdbLib {
	/// <summary>
	/// Model for the AdditionalFieldType of Response.cs
	/// </summary>
	public class ServerAdditionalField : IConvertableToServerObject<AdditionalField> {
		#region vars
		private readonly AdditionalField _field;
		#endregion
		#region c+d
		public ServerAdditionalField(string uuid, string title, string content, int datatype) {
			_field = new AdditionalField {
				uuid = uuid,
				title = title,
				content = content,
				datatype = datatype
			};
		}

		/// <summary>
		/// Keeps a reference to the given element rather than copying it, so later edits to that
		/// element show up in the properties.
		/// </summary>
		public ServerAdditionalField(AdditionalField field) {
			_field = field;
		}
		#endregion
		#region properties
		/// <summary>
		/// Unique identifier of this AdditionalField
		/// </summary>
		public string Uuid {
			get { return _field.uuid; }
		}
		/// <summary>
		/// Title of this AdditionalField
		/// E.g. "Display name" or "Salary"
		/// </summary>
		public string Title {
			get { return _field.title; }
		}
		/// <summary>
		/// Content of this additional field
		/// E.g. "John Doe" or "15.000"
		/// </summary>
		public string Content {
			get { return _field.content; }
		}
		/// <summary>
		/// Used to describe the datatype that is inside the Content element
		/// </summary>
		public int DataType {
			get { return _field.datatype; }
		}
		#endregion
		#region functions
		public AdditionalField GetServerObject() {
			return _field;
		}
		#endregion
	}
}
