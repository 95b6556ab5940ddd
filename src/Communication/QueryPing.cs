/*
 * Sends only the common metadata and credentials with no payload, so a reply shows that the server
 * can be reached.
 */
namespace ApmdbLib.Communication
{
    internal class QueryPing : Query
    {
        protected override void ApplyRequestSpecificValues(RequestType request)
        {
        }

        protected override Response GetQuerySpecificXmlResponse(ResponseType responseFromServer)
        {
            return new DefaultResponse(responseFromServer);
        }
    }
}
