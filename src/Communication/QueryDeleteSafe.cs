/*
 * Asks the server to delete a safe, named only by its uuid under the deletesafe choice.
 */
namespace ApmdbLib.Communication
{
    internal class QueryDeleteSafe : Query
    {
        private readonly ServerPasswordSafe _safe;
        public QueryDeleteSafe(ServerPasswordSafe safe)
        {
            this._safe = safe;
        }

        protected override void ApplyRequestSpecificValues(RequestType request)
        {
            request.ItemElementName = ItemChoiceType.deletesafe;
            // Only uuid is filled and the other Safe fields stay at their defaults, so the safe
            // object needs nothing but its uuid.
            request.Item = new Safe
                               {
                                   uuid = _safe.Uuid
                               };
        }

        protected override Response GetQuerySpecificXmlResponse(ResponseType responseFromServer)
        {
            return new DefaultResponse(responseFromServer);
        }
    }
}
