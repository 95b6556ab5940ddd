/*
 * Uploads one password to a safe with the delete action; all request building is in
 * BaseQueryPassword.
 */
namespace ApmdbLib.Communication
{
    internal class QueryDeletePassword : BaseQueryPassword
    {
        public QueryDeletePassword(ServerPasswordSafe serverPasswordSafe, ServerPassword pw) 
            : base(serverPasswordSafe, pw)
        {
        }

        protected override int GetServerPasswordActionType()
        {
            return ServerPassword.ACTION_DELETE;
        }

    }
}
