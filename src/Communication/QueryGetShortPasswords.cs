/*
 * Asks for the password sync ids of one safe by sending true under getpasswordsyncids, with the
 * safe uuid as querysafeuuid. ResponseGetShortPasswords reads the reply.
 */
namespace ApmdbLib.Communication
{
    internal class QueryGetShortPasswords : Query
    {
        private readonly ServerPasswordSafe _safe;

        public QueryGetShortPasswords(ServerPasswordSafe serverPasswordSafe)
        {
            _safe = serverPasswordSafe;
        }

        protected override void ApplyRequestSpecificValues(RequestType request)
        {
            request.ItemElementName = ItemChoiceType.getpasswordsyncids;
            request.Item = true;
            request.querysafeuuid = _safe.Uuid;
        }

        protected override Response GetQuerySpecificXmlResponse(ResponseType responseFromServer)
        {
            return new ResponseGetShortPasswords(responseFromServer);
        }
    }
}
