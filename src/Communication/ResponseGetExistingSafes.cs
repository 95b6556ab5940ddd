/*
 * Collects the safes listed in a getexistingsafes reply and wraps each Safe in a
 * ServerPasswordSafe tied to the requesting account. PasswordSafes stays null until
 * ParseResponseSpecificData runs.
 */
using System.Collections.Generic;

namespace ApmdbLib.Communication
{
    internal class ResponseGetExistingSafes : Response
    {
        private readonly UserAccount _userAccount;
        

        public ResponseGetExistingSafes(ResponseType responseType, UserAccount userAccount) : base(responseType)
        {
            _userAccount = userAccount;
        }

        public IList<ServerPasswordSafe> PasswordSafes { get; private set; }

        internal override void ParseResponseSpecificData()
        {
            IList<ServerPasswordSafe> retVal = new List<ServerPasswordSafe>();
            int i = 0;
            // Items and ItemsElementName are parallel arrays, and i advances for every name, so
            // Items[i] always matches it; names [shortpasswordinfo, existingsafes] read only
            // Items[1]. If either array is missing, the result is an empty list.
            if (ServerResponse.Items != null && ServerResponse.ItemsElementName != null)
            {
                foreach (ItemsChoiceType itemChoiceType in ServerResponse.ItemsElementName)
                {
                    if (itemChoiceType.Equals(ItemsChoiceType.existingsafes))
                    {
                        var safe = ServerResponse.Items[i] as Safe;
                        if (safe != null)
                        {
                            retVal.Add(new ServerPasswordSafe(safe, _userAccount));
                        }
                    }
                    i++;
                }
                PasswordSafes = retVal;
            }
            else
            {
                PasswordSafes = new List<ServerPasswordSafe>();
            }
        }
    }
}
