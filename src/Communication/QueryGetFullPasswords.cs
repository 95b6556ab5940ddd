/*
 * Fetches the full password entries for a chosen set of passwords in one safe. Each password is
 * identified by a ServerShortPassword record, and the records are sent under
 * shortpasswordsrequest. ResponseGetFullPasswords reads the reply.
 */
using System.Collections.Generic;
using System.Linq;

namespace ApmdbLib.Communication
{
    internal class QueryGetFullPasswords : Query
    {
        private readonly ServerPasswordSafe _safe;
        private readonly List<ServerShortPassword> _passwordsToQuery;

        public QueryGetFullPasswords(ServerPasswordSafe serverPasswordSafe, List<ServerShortPassword> passwordsToQuery)
        {
            _safe = serverPasswordSafe;
            _passwordsToQuery = passwordsToQuery;
        }

        protected override void ApplyRequestSpecificValues(RequestType request)
        {
            // The safe uuid is sent twice: as querysafeuuid on the request and as safeuuid inside
            // the info block. passwordsToQuery must not be null, because it is enumerated here.
            request.querysafeuuid = _safe.Uuid;
            request.ItemElementName = ItemChoiceType.shortpasswordsrequest;
            var shortPasswordInfos = new ShortPasswordInfos
                                         {
                                             safeuuid = _safe.Uuid,
                                             pwinfo =
                                                 _passwordsToQuery.Select(serverShortPassword => serverShortPassword.GetServerObject()).ToArray()
                                         };

            request.Item = shortPasswordInfos;
        }

        protected override Response GetQuerySpecificXmlResponse(ResponseType responseFromServer)
        {
            return new ResponseGetFullPasswords(responseFromServer);
        }
    }
}
