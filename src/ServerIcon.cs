/*
 * Presents an Icon message element as the client's icon item, wrapping its nested Uri in a
 * ServerUri on first access.
 */
using SafeLib;

namespace ApmdbLib {
	public class ServerIcon : IConvertableToServerObject<Icon>, IIconItem {
		#region vars
		private readonly Icon _icon;

		private ServerUri _cachedUri;
		#endregion
		#region c+d
		public ServerIcon(string uuid, string name, ServerUri uri) {
			// The icon holds whatever uri.GetServerObject returns, so uri must not be null here.
			_icon = new Icon { uuid = uuid, name = name, uri = uri.GetServerObject() };
		}

		public ServerIcon(Icon icon) {
			_icon = icon;
		}
		#endregion
		#region properties
		public string Uuid {
			get { return _icon.uuid; }
		}
		public string Name {
			get { return _icon.name; }
		}
		IUriItem IIconItem.Uri {
			get { return Uri; }
		}
		/// <summary>
		/// Server Icons don't have URIs with different types
		/// So this Uri will ALWAYS have the TYPE_ICON
		/// 
		/// (see ServerUri.TYPE_ICON) 
		/// </summary>
		public ServerUri Uri {
			get {
				// Built once and reused; replacing the icon's uri element afterwards is not seen
				// by this wrapper.
				return _cachedUri ??
				              (_cachedUri = new ServerUri(_icon.uri));
			}
		}
		#endregion

		#region functions
		public Icon GetServerObject() {
			return _icon;
		}
		#endregion
	}
}
