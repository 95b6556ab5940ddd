/*
 * Asks the server to create a user account by sending a userrequest with the createuserrequest
 * flag, the account's user name and password, and an email. The reply is a DefaultResponse.
 */
namespace ApmdbLib.Communication
{
    internal class QueryCreateUserAccount : Query
    {
        private readonly UserAccount _userAccount;
        private readonly string _email;

        public QueryCreateUserAccount(UserAccount userAccount, string email)
        {
            _userAccount = userAccount;
            _email = email;
        }

        protected override void ApplyRequestSpecificValues(RequestType request)
        {
            // The new account's credentials come from the UserAccount object, not from the user
            // name and password that Query.Send puts into the authentication block.
            var userRequest = new UserRequest
                                  {
                                      createuserrequest = true,
                                      username = _userAccount.UserName,
                                      password = _userAccount.Password,
                                      email = _email
                                  };

            request.ItemElementName = ItemChoiceType.userrequest;

            request.Item = userRequest;
        }

        protected override Response GetQuerySpecificXmlResponse(ResponseType responseFromServer)
        {
            return new DefaultResponse(responseFromServer);
        }
    }
}
