#region Using Directives
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Serialization;
using ApmdbLib.Communication;
using ApmdbLib.Helpers;
using Help;
using Log;
using SafeLib;
using SafeLib.Data;
#endregion

namespace ApmdbLib
{
    public class ServerPasswordSafe
    {
        #region member
        private readonly string _passwordHash;
        private string _safeName;
        private int _avatarId;
        private IList<ServerPassword> _passwords;
        private readonly UserAccount _userAccount;
        private IList<ServerShortPassword> _shortPasswords;
        #endregion

        #region constructor
        public ServerPasswordSafe(string uuid, string safeName, string passwordHash, int avatarId, UserAccount userAccount, string syncId)
        {
            _userAccount = userAccount;
            Uuid = uuid;
            SafeName = safeName;
            _passwordHash = passwordHash;
            AvatarId = avatarId;
            SyncId = syncId;
        }

        public string PasswordHash
        {
            get { return _passwordHash; }
        }

        public ServerPasswordSafe(Safe safe, UserAccount userAccount)
        {
            _userAccount = userAccount;
            _passwordHash = safe.passwordhash;
            Uuid = safe.uuid;
            SafeName = safe.safename;
            AvatarId = safe.avatarid;
            SyncId = safe.syncid;
        }
        #endregion

        /// <summary>
        /// Uuid. May not get changed.
        /// </summary>
        public string Uuid { get; private set; }

        public string SafeName
        {
            get { return _safeName; }
            set
            {
                _safeName = value;
                RefreshSyncId();
            }
        }

        public int AvatarId
        {
            get { return _avatarId; }
            set
            {
                _avatarId = value;
                RefreshSyncId();
            }
        }

        public string SyncId { get; private set; }

        public IList<ServerPassword> Passwords
        {
            get { return _passwords ?? (_passwords = QueryPasswords()); }
        }

        public IList<ServerShortPassword> ShortPasswords
        {
            get { return QueryShortPasswords(); }
        }

        private void RefreshSyncId()
        {
            SyncId = UniqueIdGenerator.Instance.GetBase32UniqueId();
        }

        public bool AddOrUpdatePassword(ServerPassword pw)
        {
            if (_passwords == null)
            {
                if (ShortPasswords?.Any(s => s.Uuid == pw.Id) == true)
                {
                    return UpdatePassword(pw);
                }
                return AddPassword(pw);
            }

            return !_passwords.Any(e => e.Uuid == pw.Uuid) 
                ? AddPassword(pw) 
                : UpdatePassword(pw);
        }

        private bool AddPassword(ServerPassword pw)
        {
            Query query = new QueryAddPassword(this, pw);
            Response response = query.Send(_userAccount.ServerSettings.Url, _userAccount.ServerSettings.ClientVersion, _userAccount.UserName, _userAccount.Password, _userAccount.ServerSettings.TimeOut);
            bool success = response.ResponseIds.Contains(304);
            if (success)
            {
                if (_passwords == null)
                {
                    _passwords = new List<ServerPassword>();
                }
                _passwords.Add(pw);
            }
            return success;
        }

        private bool UpdatePassword(ServerPassword pw)
        {
            if (!pw.SyncIdUpdated)
            {
                return true;
            }
            SyncId = pw.SyncId.ToString();
            Query query = new QueryUpdatePassword(this, pw);
            Response response = query.Send(_userAccount.ServerSettings.Url, _userAccount.ServerSettings.ClientVersion, _userAccount.UserName, _userAccount.Password, _userAccount.ServerSettings.TimeOut);
            bool success = response.ResponseIds.Contains(306);
            if (success)
            {
                ReplacePassword(pw);
            }
            return success;
        }

        private void ReplacePassword(ServerPassword pw)
        {
            string uuid = pw.Uuid;
            ServerPassword oldPassword = Passwords.Where(e => e.Uuid == uuid).FirstOrDefault();
            if (oldPassword != null)
            {
                _passwords.Remove(oldPassword);
            }
            _passwords.Add(pw);
        }

        public bool DeletePassword(ServerPassword pw)
        {
            Query query = new QueryDeletePassword(this, pw);
            Response response = query.Send(_userAccount.ServerSettings.Url, _userAccount.ServerSettings.ClientVersion, _userAccount.UserName, _userAccount.Password, _userAccount.ServerSettings.TimeOut);
            bool success = response.ResponseIds.Contains(308);
            if (success && _passwords != null)
            {
                _passwords.Remove(pw);
            }
            return success;
        }

        private IList<ServerShortPassword> QueryShortPasswords()
        {
            Query query = new QueryGetShortPasswords(this);
            Response response = query.Send(_userAccount.ServerSettings.Url, _userAccount.ServerSettings.ClientVersion, _userAccount.UserName, _userAccount.Password, _userAccount.ServerSettings.TimeOut);
            if (response.ResponseIds.Contains(300))
            {
                var shortResponse = (ResponseGetShortPasswords)response;
                return shortResponse.GetShortPasswords();
            }
            Logger.ErrorHandler.LogErrorMessage("Error while querying short password list");
            return null;
        }

        private IList<ServerPassword> QueryPasswords()
        {
            IList<ServerShortPassword> shortPasswords = ShortPasswords;
            if (shortPasswords != null)
            {
                return QueryFullPasswords(shortPasswords);
            }
            Logger.ErrorHandler.LogErrorMessage("Error while querying password list");
            return new List<ServerPassword>();
        }

        private IList<ServerPassword> QueryFullPasswords(IEnumerable<ServerShortPassword> shortPasswords)
        {
            IList<ServerPassword> passwords = _passwords == null
                ? new List<ServerPassword>()
                : new List<ServerPassword>(_passwords);

            IEnumerable<ServerShortPassword> unknownPasswords = shortPasswords.Where(e => !passwords.Any(p => p.Uuid == e.Uuid));
            IEnumerable<ServerShortPassword> updatablePasswords = shortPasswords.Where(e => passwords.Any(p => (p.Uuid == e.Uuid) && (Int64.Parse(p.SyncId) != e.SyncId)));

            return QueryFullPasswords(unknownPasswords, updatablePasswords);
        }

        private IList<ServerPassword> QueryFullPasswords(IEnumerable<ServerShortPassword> unknownPasswords, IEnumerable<ServerShortPassword> updatablePasswords = null)
        {
            var list = new List<ServerShortPassword>(unknownPasswords);
            if (updatablePasswords != null)
            {
                list.AddRange(updatablePasswords);
            }

            Query query = new QueryGetFullPasswords(this, list);
            Response response = query.Send(_userAccount.ServerSettings.Url, _userAccount.ServerSettings.ClientVersion, _userAccount.UserName, _userAccount.Password, _userAccount.ServerSettings.TimeOut);
            if (response.ResponseIds.Contains(302))
            {
                var fullResponse = (ResponseGetFullPasswords)response;
                return fullResponse.GetPasswords();
            }
            Logger.ErrorHandler.LogErrorMessage("Error while downloading full password list");
            return new List<ServerPassword>();
        }

        /// <summary>
        /// May be null
        /// </summary>
        /// <param name="serverShortPassword"></param>
        /// <returns></returns>
        public ServerPassword GetFullPassword(ServerShortPassword serverShortPassword)
        {
            IList<ServerPassword> passwords = QueryFullPasswords(new List<ServerShortPassword> {serverShortPassword}, null);
            return passwords.FirstOrDefault();
        }

        public static ServerPasswordSafe ParseWithoutPasswords(SafeLib.Data.Safe safe, UserAccount userAccount)
        {
            string passwordSafeUuid = TransferObject.EscapeDataString(safe.Id);
            string safeName = TransferObject.EscapeDataString(safe.Name);
            string passwordHash = TransferObject.EscapeDataString(safe.PasswordHash);
            int colorIndex = safe.ImageIndex;
            string syncId = safe.SyncId.ToString();

            return new ServerPasswordSafe(passwordSafeUuid, safeName, passwordHash, colorIndex, userAccount, syncId);
        }
    }

    public interface IConvertableToServerObject<out T>
    {
        T GetServerObject();
    }

    public class ServerUri : IConvertableToServerObject<Uri>, IUriItem
    {
        private readonly Uri _uri;
        private ServerIcon _cachedIcon;

        public ServerUri(string uuid, int documentType, string address, ServerIcon icon)
        {
            _uri = icon == null 
                ? new Uri 
                { 
                    uuid = uuid, 
                    type = documentType, 
                    address = address
                } 
                : new Uri 
                { 
                    uuid = uuid, 
                    type = documentType, 
                    address = address, 
                    icon = icon.GetServerObject()
                };
        }

        public ServerUri(Uri uri)
        {
            _uri = uri;
        }

        public string Uuid
        {
            get { return _uri.uuid; }
        }

        public int DocumentType
        {
            get { return _uri.type; }
        }

        public ApmSecureString Address
        {
            get { return new ApmSecureString(_uri.address, safe:true); }
        }

        IIconItem IUriItem.Icon
        {
            get { return Icon; }
            set { throw new NotSupportedException(); }
        }

        public string EncryptedAddress
        {
            get { return _uri.address; }
        }

        public ServerIcon Icon
        {
            get { return _uri.icon == null ? null : _cachedIcon ?? (_cachedIcon = new ServerIcon(_uri.icon)); }
            set { throw new NotSupportedException(); }
        }

        public Uri GetServerObject()
        {
            return _uri;
        }
    }

    public class ServerUser : IConvertableToServerObject<User>, IUserItem
    {
        private readonly User _user;
        public ServerUser(string uuid, string email, string userName)
        {
            _user = new User
                        {
                            uuid = uuid, 
                            email = email, 
                            username = userName
                        };
        }

        public ServerUser(User user)
        {
            _user = user;
        }

        public string EncrypedName
        {
            get { return _user.username; }
        }

        public string Uuid
        {
            get { return _user.uuid; }
        }

        public string Email
        {
            get { return _user.email; }
        }

        public string UserName
        {
            get { return _user.username; }
        }

        public User GetServerObject()
        {
            return _user;
        }
    }


    public class ServerShortPassword : IConvertableToServerObject<ShortPasswordInfo>
    {   
        private readonly ShortPasswordInfo _shortPassword;
        public ServerShortPassword(string uuid, string syncid)
        {
            _shortPassword = new ShortPasswordInfo
            {
                    uuid = uuid,
                    syncid = syncid
                };
        }

        public Int64 SyncId
        {
            get { return Int64.Parse(_shortPassword.syncid); }
        }

        public string Uuid
        {
            get { return _shortPassword.uuid; }
        }

        public ShortPasswordInfo GetServerObject()
        {
            return _shortPassword;
        }
    }

    
    public class UserAccount
    {
        private readonly ServerSettings _serverSettings;
        private string _email;
        private IList<ServerPasswordSafe> _passwordSafes;
        private bool _emailAuthentificationExpected;
        private DateTime _lastExistenceQuery;
        private bool _authentificationCorrect;

        public bool EmailAuthentificationExpeced
        {
            get
            {
                if (DateTime.Now - _lastExistenceQuery > new TimeSpan(0, 0, 0, 1))
                {
                    QueryAccountExists();
                }
                return _emailAuthentificationExpected;
            }
        }

        public bool AuthentificationCorrect
        {
            get
            {
                if (DateTime.Now - _lastExistenceQuery > new TimeSpan(0, 0, 0, 1))
                {
                    QueryAccountExists();
                }
                return _authentificationCorrect;
            }
        }

        public ServerSettings ServerSettings
        {
            get { return _serverSettings; }
        }

        public string UserName { get; private set; }

        public string Password { get; private set; }

        public bool Exists
        {
            get { return QueryAccountExists(); }
        }

        public bool IsServerReachable
        {
            get { return IsOnline() && PingServer(); }
        }

        public string Email
        {
            get
            {
                if (_email == null)
                {
                    QueryAccountExists();
                }
                return _email;
            }
        }

        public IList<ServerPasswordSafe> PasswordSafes
        {
            get { return _passwordSafes ?? (_passwordSafes = QueryPasswordSafes()); }
        }

        public UserAccount(string userName, string password, ServerSettings serverSettings)
        {
            UserName = userName;
            Password = password;
            _serverSettings = serverSettings;
        }

        public bool Create(string email)
        {
            _email = email;
            return QueryCreateUserAccount(email);
        }

        public bool Delete(Password password = null)
        {
            return QueryDeleteUserAccount(password);
        }

        public bool Delete(string password)
        {
            return QueryDeleteUserAccount(password);
        }

        public bool Update(string newPassword = null, string newEmail = null)
        {
            Query query = new QueryUpdateUserAccount(this, newPassword, newEmail);
            Response response = query.Send(_serverSettings.Url, _serverSettings.ClientVersion, UserName, Password, _serverSettings.TimeOut);
            _email = response.Metadata.Email;
            return response.ResponseIds.Contains(108) && !response.ResponseIds.Contains(105);
        }

        private bool QueryAccountExists()
        {
            lock ("test")
            {
                _lastExistenceQuery = DateTime.Now;
                Query query = new QueryPing();
                Response response = query.Send(_serverSettings.Url, _serverSettings.ClientVersion, UserName, Password, _serverSettings.TimeOut);
                _email = response.Metadata.Email;
                _authentificationCorrect = response.ResponseIds.Contains(0);
                bool wrongPassword = response.ResponseIds.Contains(2);
                _emailAuthentificationExpected = response.ResponseIds.Contains(106) || response.ResponseIds.Contains(107);

                return _authentificationCorrect || _emailAuthentificationExpected || wrongPassword;   
            }
        }

        private bool QueryCreateUserAccount(string email)
        {
            Query query = new QueryCreateUserAccount(this, email);
            Response response = query.Send(_serverSettings.Url, _serverSettings.ClientVersion, UserName, Password, _serverSettings.TimeOut);
            _email = response.Metadata.Email;
            return response.ResponseIds.Contains(101);
        }

        private bool QueryDeleteUserAccount(Password password = null)
        {
            Query query = new QueryDeleteUserAccount(this);
            var pw = password == null ? Password : password.GetHashValue();
            Response response = query.Send(_serverSettings.Url, _serverSettings.ClientVersion, UserName, pw, _serverSettings.TimeOut);
            _email = response.Metadata.Email;
            return response.ResponseIds.Contains(102);
        }

        private bool QueryDeleteUserAccount(string plainPassword)
        {
            Query query = new QueryDeleteUserAccount(this);
            Response response = query.Send(_serverSettings.Url, _serverSettings.ClientVersion, UserName, plainPassword, _serverSettings.TimeOut);
            _email = response.Metadata.Email;
            return response.ResponseIds.Contains(102);
        }

        private bool PingServer()
        {
            Query query = new QueryPing();
            Response response = query.Send(_serverSettings.Url, _serverSettings.ClientVersion, UserName, Password, _serverSettings.TimeOut);
            _email = response.Metadata.Email;
            return response.ResponseIds.Count > 0;
        }

        private IList<ServerPasswordSafe> QueryPasswordSafes()
        {
            Query query = new QueryGetExistingSafes(this);
            Response response = query.Send(_serverSettings.Url, _serverSettings.ClientVersion, UserName, Password, _serverSettings.TimeOut);
            _email = response.Metadata.Email;
            return ((ResponseGetExistingSafes)response).PasswordSafes;
        }

        public bool AddOrUpdateSafe(ServerPasswordSafe safe)
        {
            bool unknownSafe = !PasswordSafes.Any(e => e.Uuid == safe.Uuid);
            return unknownSafe ? AddSafe(safe) : UpdateSafe(safe);
        }

        private bool AddSafe(ServerPasswordSafe safe)
        {
            Query query = new QueryAddSafe(safe);
            Response response = query.Send(_serverSettings.Url, _serverSettings.ClientVersion, UserName, Password, _serverSettings.TimeOut);
            _email = response.Metadata.Email;
            bool success = response.ResponseIds.Contains(200);
            if (success)
            {
                _passwordSafes.Add(safe);
            }
            return success;
        }

        private bool UpdateSafe(ServerPasswordSafe safe)
        {
            Query query = new QueryUpdateSafe(safe);
            Response response = query.Send(_serverSettings.Url, _serverSettings.ClientVersion, UserName, Password, _serverSettings.TimeOut);
            _email = response.Metadata.Email;
            bool success = response.ResponseIds.Contains(202);
            if (success)
            {
                ServerPasswordSafe oldSafe = _passwordSafes.FirstOrDefault(e => e.Uuid == safe.Uuid);
                if (oldSafe != null)
                {
                    _passwordSafes.Remove(oldSafe);
                }
                _passwordSafes.Add(safe);
            }
            return success;
        }

        public bool DeleteSafe(ServerPasswordSafe safe)
        {
            Query query = new QueryDeleteSafe(safe);
            Response response = query.Send(_serverSettings.Url, _serverSettings.ClientVersion, UserName, Password, _serverSettings.TimeOut);
            _email = response.Metadata.Email;
            bool success = response.ResponseIds.Contains(204);
            if (success && _passwordSafes != null)
            {
                _passwordSafes.Remove(safe);
            }
            return success;
        }

        public List<int> RequestPasswordChangeEmail()
        {
            Query query = new QueryRequestPasswordChangeEmail();
            Response response = query.Send(_serverSettings.Url, _serverSettings.ClientVersion, UserName, Password, _serverSettings.TimeOut);
            _email = response.Metadata.Email;

            return response.ResponseIds;
        }

        public List<int> SetNewPassword(string newPassword, string pin)
        {
            Query query = new QueryChangeCloudAccountPassword(newPassword, pin);
            Response response = query.Send(_serverSettings.Url, _serverSettings.ClientVersion, UserName, Password, _serverSettings.TimeOut);
            return response.ResponseIds;
        }

        private static bool IsOnline()
        {
            using (var ping = new System.Net.NetworkInformation.Ping())
            {
                try
                {
                    System.Net.NetworkInformation.PingReply reply = ping.Send(Environment.GetEnvironmentVariable("APMDB_PING_HOST") ?? "www.sylalia.de");
                    if (reply == null)
                    {
                        return false;
                    }
                    return reply.Status == System.Net.NetworkInformation.IPStatus.Success;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd", IncludeInSchema=false)]
public enum ItemChoiceType {
    
    accountpasswordrequest,
    
    createsafe,
    
    deletesafe,
    
    getexistingsafes,
    
    getpasswordsyncids,
    
    shortpasswordsrequest,
    
    uploadpasswords,
    
    upsatesafe,
    
    userrequest,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.example/sync/XMLSchema.xsd", IncludeInSchema=false)]
public enum ItemsChoiceType {
    
    existingsafes,
    
    safe,
    
    shortpasswordinfo,
}
