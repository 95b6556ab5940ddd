/*
 * Stand-in for the sync server: the Response document that answers one request, with one status
 * element per code and the items in the order they were added.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace SyncServer
{
    public class Reply
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(ResponseType));

        private readonly List<ResponseStatusId> _status = new List<ResponseStatusId>();
        private readonly List<object> _items = new List<object>();
        private readonly List<ItemsChoiceType> _itemNames = new List<ItemsChoiceType>();

        public readonly ResponseType Response = new ResponseType
        {
            metadata = new ResponseMetadata { minimumclientversion = 1, minimumprotocolversion = 2 }
        };

        public void Status(int code, string message)
        {
            if (_status.All(s => s.responseid != code))
            {
                _status.Add(new ResponseStatusId { responseid = code, message = message });
            }
        }

        public void Item(ItemsChoiceType name, object item)
        {
            _itemNames.Add(name);
            _items.Add(item);
        }

        public byte[] ToBytes()
        {
            Response.status = _status.ToArray();
            Response.Items = _items.ToArray();
            Response.ItemsElementName = _itemNames.ToArray();
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false)))
            {
                Serializer.Serialize(writer, Response);
            }
            return stream.ToArray();
        }
    }
}
