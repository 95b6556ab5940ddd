/*
 * Sends a new account password together with a pin under the accountpasswordrequest choice,
 * leaving email and username empty.
 */
namespace ApmdbLib.Communication
{
    internal class QueryChangeCloudAccountPassword : Query
    {
        private readonly string _newPassword;
        private readonly string _pin;

        public QueryChangeCloudAccountPassword(string newPassword, string pin)
        {
            _newPassword = newPassword;
            _pin = pin;
        }

        protected override void ApplyRequestSpecificValues(RequestType request)
        {
            request.ItemElementName = ItemChoiceType.accountpasswordrequest;
            // Uses the same element as QueryRequestPasswordChangeEmail, which sends an empty new
            // password and requestpin set to "true". Here requestpin carries the pin given to the
            // constructor.
            request.Item = new AccountPasswordRequest
                                       {email = "", username = "", newpassword = _newPassword, requestpin = _pin};
        }

        protected override Response GetQuerySpecificXmlResponse(ResponseType responseFromServer)
        {
            return new DefaultResponse(responseFromServer);
        }
    }
}
