/*
 * Uploads one password to a safe with the add action; all request building is in
 * BaseQueryPassword.
 */
namespace ApmdbLib.Communication
{
    internal class QueryAddPassword : BaseQueryPassword
    {
        public QueryAddPassword(ServerPasswordSafe serverPasswordSafe, ServerPassword pw) 
            : base(serverPasswordSafe, pw)
        {
        }

        protected override int GetServerPasswordActionType()
        {
            return ServerPassword.ACTION_ADD;
        }

    }
}
