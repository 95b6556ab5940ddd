/*
 * Uploads one password to a safe with the update action; all request building is in
 * BaseQueryPassword.
 */
namespace ApmdbLib.Communication
{
    internal class QueryUpdatePassword : BaseQueryPassword
    {
        public QueryUpdatePassword(ServerPasswordSafe serverPasswordSafe, ServerPassword pw) 
            : base(serverPasswordSafe, pw)
        {
        }

        protected override int GetServerPasswordActionType()
        {
            return ServerPassword.ACTION_UPDATE;
        }
    }
}
