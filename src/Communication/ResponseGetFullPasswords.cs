/*
 * Turns a reply into full ServerPassword objects: every Safe element in the reply adds its
 * password entries, merged into one list in reply order. GetPasswords returns null until
 * ParseResponseSpecificData has run.
 */
using System.Collections.Generic;
using System.Linq;

namespace ApmdbLib.Communication
{
    internal class ResponseGetFullPasswords : Response
    {
        private IList<ServerPassword> _serverPasswords;

        public ResponseGetFullPasswords(ResponseType serverResponse) : base(serverResponse)
        {
        }

        internal override void ParseResponseSpecificData()
        {
            var serverPasswords = new List<ServerPassword>();
            int i = 0;
            // A null ItemsElementName yields no passwords, and i keeps Items aligned with
            // ItemsElementName.
            foreach (ItemsChoiceType itemChoiceType in ServerResponse.ItemsElementName ?? new ItemsChoiceType[0])
            {
                if (itemChoiceType == ItemsChoiceType.safe)
                {
                    serverPasswords.AddRange(ParsePasswords(ServerResponse.Items[i] as Safe));
                }
                i++;
            }
            _serverPasswords = serverPasswords;
        }

        private static IEnumerable<ServerPassword> ParsePasswords(Safe safe)
        {
            // A safe with no entries adds an empty list rather than null.
            if(safe.passwordentries != null)
            {
                return safe.passwordentries.Select(e => new ServerPassword(e)).ToList();
            }
            return new List<ServerPassword>();
        }

        public IList<ServerPassword> GetPasswords()
        {
            return _serverPasswords;
        }
    }
}
