/*
 * Asks the server to delete a user account by sending a userrequest with the deleteuserrequest
 * flag and the account's user name and password.
 */
namespace ApmdbLib.Communication
{
    internal class QueryDeleteUserAccount : Query
    {
        private readonly UserAccount _userAccount;

        public QueryDeleteUserAccount(UserAccount userAccount)
        {
            _userAccount = userAccount;
        }

        protected override void ApplyRequestSpecificValues(RequestType request)
        {
            // Unlike the create request, no email is set; the account is named only by the
            // UserAccount's user name and password.
            var userRequest = new UserRequest
                                  {
                                      deleteuserrequest = true,
                                      username = _userAccount.UserName,
                                      password = _userAccount.Password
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
