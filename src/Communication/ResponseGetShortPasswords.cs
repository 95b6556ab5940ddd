/*
 * Reads the uuid and sync id of each password from the shortpasswordinfo blocks of a reply into
 * ServerShortPassword objects, merged across blocks in reply order.
 */
using System.Collections.Generic;
using System.Linq;

namespace ApmdbLib.Communication
{
    internal class ResponseGetShortPasswords : Response
    {
        /// <summary>
        /// Starts as an empty list, so GetShortPasswords returns an empty list rather than null if
        /// it is called before parsing.
        /// </summary>
        private List<ServerShortPassword> _shortPasswords = new List<ServerShortPassword>();


        public ResponseGetShortPasswords(ResponseType serverResponse) : base(serverResponse)
        {
        }

        internal override void ParseResponseSpecificData()
        {
            var shortPasswords = new List<ServerShortPassword>();
            int i = 0;
            // A null ItemsElementName gives no results, and Items[i] is the entry paired with the
            // i-th name.
            foreach (ItemsChoiceType itemChoiceType in ServerResponse.ItemsElementName ?? new ItemsChoiceType[0])
            {
                if (itemChoiceType == ItemsChoiceType.shortpasswordinfo)
                {
                    var shortPasswordInfos = ServerResponse.Items[i] as ShortPasswordInfos;
                    shortPasswords.AddRange(ParseShortPasswordInfos(shortPasswordInfos));
                }
                i++;
            }
            _shortPasswords = shortPasswords;
        }

        private static IEnumerable<ServerShortPassword> ParseShortPasswordInfos(ShortPasswordInfos shortPasswordInfos)
        {
            // A block without pwinfo adds nothing.
            if(shortPasswordInfos.pwinfo == null)
            {
                return new List<ServerShortPassword>();
            }
            return shortPasswordInfos.pwinfo
                .Select(passwordInfo => new ServerShortPassword(passwordInfo.uuid, passwordInfo.syncid)).ToList();
        }


        public IList<ServerShortPassword> GetShortPasswords()
        {
            return _shortPasswords;
        }
    }
}
