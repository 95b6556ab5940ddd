/*
 * Holds the server-reported minimum client version, minimum protocol version and email, copied
 * from the response metadata element on construction.
 */
namespace ApmdbLib.Communication
{
    public class Metadata : TransferObject
    {
        internal float MinimumClientVersion { get; private set; }
        internal float MinimumProtocolVersion { get; private set; }
        public string Email;

        /// <summary>
        /// metaNode must not be null, because its fields are read directly.
        /// </summary>
        public Metadata(ResponseMetadata metaNode)
        {
            ParseResponseMetadata(metaNode);
        }

        private void ParseResponseMetadata(ResponseMetadata responseMetadata)
        {
            MinimumClientVersion = responseMetadata.minimumclientversion;
            MinimumProtocolVersion = responseMetadata.minimumprotocolversion;
            Email = responseMetadata.email;
        }
    }
}
