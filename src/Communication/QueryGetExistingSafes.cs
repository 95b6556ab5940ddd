/*
 * Asks for the user's safes: Item is set to true as the getexistingsafes flag, and the reply is
 * parsed by ResponseGetExistingSafes.
 */
namespace ApmdbLib.Communication
{
    //Frage nach allen Safes des Users
    internal class QueryGetExistingSafes : Query
    {
        private readonly UserAccount _userAccount;

        public QueryGetExistingSafes(UserAccount userAccount)
        {
            _userAccount = userAccount;
        }

        protected override void ApplyRequestSpecificValues(RequestType request)
        {
            request.Item = true;
            request.ItemElementName = ItemChoiceType.getexistingsafes;
        }

        protected override Response GetQuerySpecificXmlResponse(ResponseType responseFromServer)
        {
            // The account is handed on so that each returned safe is bound to it.
            return new ResponseGetExistingSafes(responseFromServer, _userAccount);
        }
    }
}
