/*
 * Response for queries whose reply needs only the common metadata, status ids and original
 * request; ParseResponseSpecificData does nothing.
 */
namespace ApmdbLib.Communication
{
    internal class DefaultResponse : Response
    {
        public DefaultResponse(ResponseType serverResponse) : base(serverResponse)
        {
        }

        internal override void ParseResponseSpecificData()
        {
        }
    }
}
