/*
 * Adapts a PasswordEntry message element to the client's password interface, reading and writing
 * its fields in place. The nested user, uri, category and extra fields are wrapped in lazily
 * built, cached wrapper objects. GetServerObject returns the same element for requests, so every
 * setter here changes what will be sent. Changing the uuid stamps a fresh sync id and marks
 * SyncIdUpdated, while the safe, status and lifecycle members of the interface throw
 * NotSupportedException.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using Help;
using SafeLib;
using SafeLib.Data;
using SafeLib.Database;

namespace ApmdbLib {
	public class ServerPassword : IConvertableToServerObject<PasswordEntry>, IPasswordInformation, IDeletableItem {
		#region Constants
		/// <summary>
		/// Action constant for when a password is updated
		/// </summary>
		public const int ACTION_UPDATE = 1;
		/// <summary>
		/// Action constant for when a password is deleted
		/// </summary>
		public const int ACTION_DELETE = 2;
		/// <summary>
		/// Action constant for when a password is added
		/// </summary>
		public const int ACTION_ADD = 3;
		#endregion
		#region vars
		private readonly PasswordEntry _passwordEntry;

		private IEnumerable<ServerAdditionalField> _cachedAdditionalFields;
		private ServerUser _cachedUser;
		private ServerUri _cachedUri;
		private ServerCategory _cachedCategory;
		#endregion
		#region events
		/// <summary>
		/// Is fired when any property is modified
		/// </summary>
		public event EventHandler ObjectUpdated;
		#endregion

		#region c+d
		/// <summary>
		/// This constructor can be used to create, modify or delete passwords
		/// 
		/// To do this a SafelessPassword is needed.
		/// (other objects, like ServerUser or ServerAdditonalField can 
		/// also be used without a safeless container)
		/// </summary>
		public ServerPassword(string uuid, ServerUser serverUser, string password, string title, string comment,
		                      ServerUri uri, ServerCategory category, IEnumerable<ServerAdditionalField> additionalFields, string syncId) {
			// The entry holds whatever GetServerObject returns for each argument. Extra fields are
			// collected into a new array at this point, and a null user, uri, category or field
			// list leaves the matching element null.
			_passwordEntry = new PasswordEntry {
				uuid = uuid,
				user = serverUser == null ? null : serverUser.GetServerObject(),
				password = password,
				title = title,
				comment = comment,
				uri = uri == null ? null : uri.GetServerObject(),
				additionalfields = additionalFields == null ? null : additionalFields.Select(e => e.GetServerObject()).ToArray(),
				syncid = syncId
			};
			if(category != null) _passwordEntry.category = category.GetServerObject();
		}

		public ServerPassword(PasswordEntry passwordEntry) {
			_passwordEntry = passwordEntry;
		}
		#endregion
		#region properties
		public string Uuid {
			get { return _passwordEntry.uuid; }
			set {
				_passwordEntry.uuid = value;
				// Renaming the entry counts as a modification, so it gets a new sync id and
				// SyncIdUpdated becomes true.
				UpdateSyncId();
			}
		}
		string IPasswordInformation.Comment {
			get { return Comment; }
			set { Comment = value; }
		}
		Password IPasswordInformation.Password {
			// Each read wraps the stored text in a new Password object; the setter stores the
			// string that value.GetString returns.
			get { return new Password(_passwordEntry.password); }
			set { _passwordEntry.password = value.GetString(); }
		}
		/// <summary>
		/// The username of the password (unencrypted)
		/// (<see cref="ServerUser"/>)
		/// </summary>
		public ApmSecureString UserName {
			// Requires the entry to carry a user element; the username is read and written
			// directly on it.
			get { return new ApmSecureString(_passwordEntry.user.username, true); }
			set { _passwordEntry.user.username = value.ToString(); }
		}
		/// <summary>
		/// The name of the category (unencrypted)
		/// 
		/// To Read this password you need a ServerCategory or an
		/// ICategory/ICategorySync from a SafelessPassword.
		/// </summary>
		public string CategoryName {
			get {
				if(_passwordEntry.category != null) return _passwordEntry.category.title;
				return null;
			}
			set {
				// Writes into the existing category element, so the entry must already have one;
				// the getter instead returns null when it is missing.
				_passwordEntry.category.title = value;
			}
		}
		/// <summary>
		/// Not supported for server passwords
		/// </summary>
		public SafeLib.Data.Safe Safe {
			// Reading this property always throws NotSupportedException, so code handling generic
			// password information must not touch it for server passwords.
			get { throw new NotSupportedException(); }
		}
		/// <summary>
		/// Just returns the uuid of this password
		/// </summary>
		public string Id {
			get { return _passwordEntry.uuid; }
		}
		long IPasswordInformation.SyncId {
			// The sync id travels as text; "42" becomes 42, while a null or non-numeric value
			// makes long.Parse throw.
			get { return long.Parse(_passwordEntry.syncid); }
		}
		public SyncStatus SyncStatus {
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}
		/// <summary>
		/// This password in plain text!
		/// 
		/// Not intended to be used anywhere else besides AutoFill
		/// </summary>
		public string Password {
			// Reads the same field as EncryptedPassword; whether it holds plain or encrypted text
			// depends only on what was stored.
			get { return _passwordEntry.password; }
		}
		/// <summary>
		/// The title entered by the user (unencrypted)
		/// </summary>
		public string Title {
			get { return _passwordEntry.title; }
			set { _passwordEntry.title = value; }
		}
		/// <summary>
		/// The url entered by the user (unencrypted)
		/// </summary>
		public ApmSecureString Name {
			// Maps to the uri element's address, so the entry must carry a uri element.
			get { return new ApmSecureString(_passwordEntry.uri.address, true); }
			set { _passwordEntry.uri.address = value.ToString(); }
		}
		/// <summary>
		/// The comment entered by the user (unencrypted)
		/// </summary>
		public string Comment {
			// Empty and null comments both read as null here, while EncryptedComment returns the
			// raw value, so an empty comment gives null here and "" there.
			get { return string.IsNullOrEmpty(_passwordEntry.comment) ? null : _passwordEntry.comment; }
			set { _passwordEntry.comment = value; }
		}
		/// <summary>
		/// If any additional fields have been created for this password
		/// they will be contained here
		/// (unencrypted)
		/// </summary>
		public IEnumerable<ServerAdditionalField> AdditionalFields {
			get {
				// Select captures the array that is current at the first read, so an array
				// replaced later is not seen. The query is lazy, so each enumeration builds new
				// wrappers over the same elements, and a null array makes this first read throw.
				return _cachedAdditionalFields ??
				       (_cachedAdditionalFields = _passwordEntry.additionalfields.Select(e => new ServerAdditionalField(e)));
			}
		}
		/// <summary>
		/// The user with username and email (unencrypted)
		/// </summary>
		public ServerUser User {
			get {
				// Built once and reused; if the user element is later replaced on the server
				// object, this wrapper still points at the old one.
				return _cachedUser ??
				              (_cachedUser = new ServerUser(_passwordEntry.user));
			}
		}
		IUriItem IPasswordInformation.Uri {
			get { return Uri; }
		}
		ICategoryItem IPasswordInformation.Category {
			get { return Category; }
		}
		/// <summary>
		/// The encrypted password as an AES256 encrypted array of
		/// bytes (is a hex string and 32 length)
		/// 
		/// Setting this property to null is not allowed!
		/// 
		/// Used by PasswordEntryHandler to create ServerPasswords
		/// and decrypt them from any response of the server
		/// </summary>
		public string EncryptedPassword {
			get { return _passwordEntry.password; }
			set { _passwordEntry.password = value; }
		}
		/// <summary>
		/// The title of the password as an AES256 encrypted array of
		/// bytes (is a hex string and 32 length)
		/// 
		/// Is required since the server also requires the title to
		/// be transmitted.
		/// 
		/// When using <see cref="PasswordEntryHandler"/> this property
		/// will be set automatically;
		/// 
		/// Setting this property to null is not allowed!
		/// </summary>
		public string EncryptedTitle {
			get { return _passwordEntry.title; }
			set { _passwordEntry.title = value; }
		}
		/// <summary>
		/// The comment of the password as an AES256 encrypted array of
		/// bytes (is a hex string and 32 length)
		/// 
		/// When using <see cref="PasswordEntryHandler"/> this property
		/// will be set automatically;
		/// 
		/// Set this property to null if you don't want to set a comment
		/// </summary>
		public string EncryptedComment {
			get { return _passwordEntry.comment; }
			set { _passwordEntry.comment = value; }
		}
		IUserItem IPasswordInformation.User {
			get { return User; }
		}
		/// <summary>
		/// Username of the password
		/// (AES256  encrypted) 
		/// </summary>
		public string EncryptedUserName {
			// Reads the same username field as UserName, without wrapping it.
			get { return _passwordEntry.user.username; }
		}
		/// <summary>
		/// The Category of this password
		/// 
		/// Set this property to null if you don't want every password
		/// to have a category
		/// (AES256  encrypted)
		/// </summary>
		public string EncryptedCategoryName {
			// Unlike CategoryName, this reads the category element without a null check, so the
			// entry needs one present.
			get { return _passwordEntry.category.title; }
		}
		
		public void Merge(IPasswordInformation otherPassword) {
			throw new NotSupportedException();
		}

		public void SetStatusToSync() {
			throw new NotSupportedException();
		}

		public void SetStatusToNew() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// The URI of this password.
		/// </summary>
		public ServerUri Uri {
			get {
				return _cachedUri ??
				              (_cachedUri = new ServerUri(_passwordEntry.uri));
			}
		}
		/// <summary>
		/// SyncId of this password.
		/// 
		/// When using <see cref="PasswordEntryHandler"/> this property
		/// will be set automatically every time the password is modified;
		/// 
		/// If you want to add passwords without <see cref="PasswordEntryHandler"/>
		/// SyncId cannot be null!
		/// 
		/// SyncIds are always increasing
		/// 
		/// Use Help.NistDateTimeHelper.Now.Ticks.ToString() if the 
		/// SyncId of a 1.0 wallet password converted to a 2.0 password was 0
		/// and any conflict arises.
		/// </summary>
		public string SyncId {
			get { return _passwordEntry.syncid; }
			set {
				_passwordEntry.syncid = value;
				// The property has a private setter and within this class only this line sets it,
				// to true; UpdateSyncId also goes through here.
				SyncIdUpdated = true;
			}
		}
		/// <summary>
		/// The Category of this password (unencrypted)
		/// </summary>
		public ServerCategory Category {
			get {
				// The null check runs before the cache, so a category removed from the element
				// reads as null even after a wrapper was built.
				if(_passwordEntry.category == null) return null;
				return _cachedCategory ??
				              (_cachedCategory = new ServerCategory(_passwordEntry.category));
			}
		}
		/// <summary>
		/// Returns true if the SyncId of this password
		/// has been updated
		/// 
		/// When a password is loaded from the database this
		/// will always be false, after a modifying setter
		/// is called this property will be set to true
		/// </summary>
		public bool SyncIdUpdated { get; private set; }
		#endregion
		#region functions

		public PasswordEntry GetServerObject() {
			// Returns the wrapped element itself, so the caller sees and shares every change made
			// through this wrapper.
			return _passwordEntry;
		}

		private void UpdateSyncId() {
			// Uses the current tick count from NistDateTimeHelper as the new sync id text, which
			// then parses as a long through IPasswordInformation.SyncId.
			SyncId = NistDateTimeHelper.Now.Ticks.ToString();
		}
		#endregion

		public event EventHandler ObjectDeleted;
		
		public void Delete() {
			throw new NotSupportedException();
		}
	}
}
