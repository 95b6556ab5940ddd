/*
 * Uploads one password to one safe on the server, marked with an add, update or delete action that
 * each subclass supplies through GetServerPasswordActionType. ApplyRequestSpecificValues copies
 * the safe's fields into a Safe element, attaches the single password entry and selects the
 * uploadpasswords choice. The reply carries no query-specific data and is read as a
 * DefaultResponse.
 */
using System.Collections.Generic;
using System.Linq;

namespace ApmdbLib.Communication
{
    internal abstract class BaseQueryPassword : Query
    {
        private readonly ServerPasswordSafe _safe;
        private readonly ServerPassword _password;

        protected abstract int GetServerPasswordActionType();

        protected BaseQueryPassword(ServerPasswordSafe serverPasswordSafe, ServerPassword pw)
        {
            _safe = serverPasswordSafe;
            _password = pw;
        }

        /// <summary>
        /// The same safe uuid is written twice: as querysafeuuid on the request and as uuid on the
        /// Safe element.
        /// </summary>
        protected override void ApplyRequestSpecificValues(RequestType request)
        {
            request.querysafeuuid = _safe.Uuid;

            var safe = new Safe
                        {
                            avatarid = _safe.AvatarId,
                            passwordhash = _safe.PasswordHash,
                            safename = _safe.SafeName,
                            syncid = _safe.SyncId,
                            uuid = _safe.Uuid,
                            passwordentries = GeneratePasswordEntries(new List<ServerPassword> { _password})
                        };

            request.ItemElementName = ItemChoiceType.uploadpasswords;
            request.Item = safe;
        }
        
        private PasswordEntry[] GeneratePasswordEntries(IEnumerable<ServerPassword> passwords)
        {
            PasswordEntry[] passwordEntries =
                passwords.Select(serverPassword => serverPassword.GetServerObject()).ToArray();

            foreach (PasswordEntry passwordEntry in passwordEntries)
            {
                // Every entry in the batch gets the same action, and setting updateactionSpecified
                // is what makes XmlSerializer write updateaction at all.
                passwordEntry.updateaction = GetServerPasswordActionType();
                passwordEntry.updateactionSpecified = true;
            }
            return passwordEntries;
        }

        protected override Response GetQuerySpecificXmlResponse(ResponseType responseFromServer)
        {
            return new DefaultResponse(responseFromServer);
        }
    }
}
