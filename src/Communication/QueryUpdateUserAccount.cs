/*
 * Sends a userrequest with the updateuserrequest flag, carrying a new email and password. The
 * reply is a DefaultResponse.
 */
namespace ApmdbLib.Communication
{
    internal class QueryUpdateUserAccount : Query
    {
        private UserAccount _userAccount;
        private readonly string _email;
        private readonly string _password;

        /// <summary>
        /// The arguments run password first, then email; swapping them sends the email as the
        /// password without any error here.
        /// </summary>
        public QueryUpdateUserAccount(UserAccount userAccount, string password, string email)
        {
            _userAccount = userAccount;
            _email = email;
            _password = password;
        }

        protected override void ApplyRequestSpecificValues(RequestType request)
        {
            // Only email and password are filled; the other UserRequest fields stay at their
            // defaults.
            var userRequest = new UserRequest
                                  {
                                      updateuserrequest = true,
                                      email = _email,
                                      password = _password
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
