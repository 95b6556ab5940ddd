/*
 * Sends an accountpasswordrequest with requestpin set to the text "true" and every other field
 * empty. The reply is a DefaultResponse.
 */
namespace ApmdbLib.Communication
{
    internal class QueryRequestPasswordChangeEmail : Query
    {
        protected override void ApplyRequestSpecificValues(RequestType request)
        {
            request.ItemElementName = ItemChoiceType.accountpasswordrequest;

            request.Item= new AccountPasswordRequest { email = "", username = "", newpassword = "", requestpin = "true" };
        }

        protected override Response GetQuerySpecificXmlResponse(ResponseType responseFromServer)
        {
            return new DefaultResponse(responseFromServer);
        }
    }
}
