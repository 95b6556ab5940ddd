/*
 * Shared parse of a server reply. Query calls ParseMetadata, ParseResponseIds,
 * ParseOriginalRequest and then the subclass's ParseResponseSpecificData, all on the raw
 * ResponseType kept in ServerResponse.
 */
using System.Collections.Generic;

namespace ApmdbLib.Communication
{
    public abstract class Response : TransferObject
    {
        private readonly List<int> _responseIds = new List<int>();

        protected readonly ResponseType ServerResponse;

        protected Response(ResponseType serverResponse)
        {
            ServerResponse = serverResponse;
        }

        public Metadata Metadata { get; private set; }

        /// <summary>
        /// Returns the internal list itself, so changes made by a caller show up here.
        /// </summary>
        public List<int> ResponseIds { get { return _responseIds; } }

        protected RequestType OriginalRequest
        {
            get;
            private set;
        }


        internal void ParseMetadata()
        {
            Metadata = new Metadata(ServerResponse.metadata);
        }

        internal void ParseResponseIds()
        {
            // Each id is kept once, in order of first appearance, so statuses 5, 3, 5 give [5, 3].
            // A null status array throws here.
            foreach (ResponseStatusId responseStatus in ServerResponse.status)
            {
                int responseId = responseStatus.responseid;
                if (!_responseIds.Contains(responseId))
                {
                    _responseIds.Add(responseId);
                }
            }
        }

        internal void ParseOriginalRequest()
        {
            OriginalRequest = ServerResponse.originalrequest;
        }

        internal abstract void ParseResponseSpecificData();
    }
}
