/*
 * Asks the server to create a safe, sending its avatar id, password hash, name, sync id and uuid
 * under the createsafe choice. The reply is read as a DefaultResponse.
 */
namespace ApmdbLib.Communication
{
    internal class QueryAddSafe : Query
    {
        private readonly ServerPasswordSafe _safe;

        public QueryAddSafe(ServerPasswordSafe safe)
        {
            _safe = safe;
        }

        protected override void ApplyRequestSpecificValues(RequestType request)
        {
            request.ItemElementName = ItemChoiceType.createsafe;
            // No password entries go with the safe in this request; only the safe's own fields are
            // sent.
            request.Item = new Safe
                               {
                                   avatarid = _safe.AvatarId,
                                   passwordentries = null,
                                   passwordhash = _safe.PasswordHash,
                                   safename = _safe.SafeName,
                                   syncid = _safe.SyncId,
                                   uuid = _safe.Uuid
                               };
        }

        protected override Response GetQuerySpecificXmlResponse(ResponseType responseFromServer)
        {
            return new DefaultResponse(responseFromServer);
        }
    }
}
