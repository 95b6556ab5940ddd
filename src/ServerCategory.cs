/*
 * Wraps a Category message element so it can serve as the client's category item, exposing its
 * identifier and title and returning the same element for outgoing requests.
 */
using System.ComponentModel;
using SafeLib;

namespace ApmdbLib {
	/// <summary>
	/// The Category of a password.
	/// </summary>
	public class ServerCategory : IConvertableToServerObject<Category>, ICategoryItem {
		#region vars
		private readonly Category _category;
		#endregion
		#region c+d
		/// <summary>
		/// This is the category that is returned with any request if
		/// the password doesn't have a category
		/// 
		/// E.g. When requesting a list with passwords all passwords will
		/// have a category because none are supplied by the request
		/// </summary>
		public ServerCategory(string uuid, string title) {
			_category = new Category { uuid = uuid, title = title };
		}

		/// <summary>
		/// Shares the given element without copying it.
		/// </summary>
		public ServerCategory(Category category) {
			_category = category;
		}
		#endregion
		#region properties
		/// <summary>
		/// The CategoryName
		/// </summary>
		public string EncryptedTitle { get { return _category.title; } }
		/// <summary>
		/// The UUID of the Category
		/// </summary>
		public string Uuid {
			get { return _category.uuid; }
		}
		/// <summary>
		/// The Title of this Category
		/// </summary>
		public string Title {
			// Reads the same title field as EncryptedTitle, so whether the text is encrypted
			// depends only on what was stored in the element.
			get { return _category.title; }
		}
		#endregion
		#region functions
		public Category GetServerObject() { return _category; }
		#endregion
	}
}
