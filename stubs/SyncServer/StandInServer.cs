/*
 * Stand-in for the sync server, which can't be had here. It answers the requests that
 * src/Communication sends (a POST body "xmldata=" and the escaped Request document)
 * with Response documents, keeps accounts, safes and password entries in memory, and prints the
 * mails it would send while keeping them in Mails. A GET on the link of a confirmation mail
 * confirms the account's email address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

namespace SyncServer
{
    public class StandInServer
    {
        private const string BODY_FIELD = "xmldata=";

        private static readonly XmlSerializer RequestSerializer = new XmlSerializer(typeof(RequestType));

        // updateaction of an uploaded entry (3 add, 1 update, 2 delete) and the code that answers it
        private static readonly Dictionary<int, int> UploadCodes = new Dictionary<int, int> { { 3, 304 }, { 1, 306 }, { 2, 308 } };

        private readonly string _prefix;
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, Account> _accounts = new Dictionary<string, Account>();
        private readonly List<Mail> _mails = new List<Mail>();

        public StandInServer(string prefix)
        {
            _prefix = prefix;
            _listener.Prefixes.Add(prefix);
        }

        public Mail[] Mails
        {
            get { lock (_mails) return _mails.ToArray(); }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            byte[] answer;
            if (context.Request.HttpMethod == "GET")
            {
                answer = Encoding.UTF8.GetBytes(ConfirmEmail(context.Request.QueryString["token"]));
                context.Response.ContentType = "text/plain; charset=utf-8";
            }
            else
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                answer = Answer(body).ToBytes();
                context.Response.ContentType = "text/xml; charset=utf-8";
            }
            context.Response.ContentLength64 = answer.Length;
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }

        private string ConfirmEmail(string token)
        {
            Account account = _accounts.Values.FirstOrDefault(a => token != null && a.ConfirmationToken == token);
            if (account == null)
            {
                return "Unknown confirmation link";
            }
            account.EmailConfirmed = true;
            return "The email address " + account.Email + " is confirmed";
        }

        private Reply Answer(string body)
        {
            var reply = new Reply();
            RequestType request = ParseRequest(body);
            if (request == null)
            {
                reply.Status(3, "The body holds no request");
                return reply;
            }
            reply.Response.originalrequest = request;

            var userRequest = request.Item as UserRequest;
            if (userRequest != null && userRequest.createuserrequest)
            {
                CreateAccount(userRequest, reply);
                return reply;
            }
            var passwordRequest = request.Item as AccountPasswordRequest;
            if (passwordRequest != null)
            {
                ChangeAccountPassword(request.authentification == null ? null : request.authentification.username, passwordRequest, reply);
                return reply;
            }

            Account account = SignIn(request.authentification, reply);
            if (account == null)
            {
                return reply;
            }
            switch (request.Item == null ? (ItemChoiceType?)null : request.ItemElementName)
            {
                case ItemChoiceType.userrequest:
                    ChangeAccount(account, userRequest, reply);
                    break;
                case ItemChoiceType.getexistingsafes:
                    foreach (Safe safe in account.Safes.Values)
                    {
                        reply.Item(ItemsChoiceType.existingsafes, safe);
                    }
                    break;
                case ItemChoiceType.createsafe:
                    CreateSafe(account, (Safe)request.Item, reply);
                    break;
                case ItemChoiceType.upsatesafe:
                    UpdateSafe(account, (Safe)request.Item, reply);
                    break;
                case ItemChoiceType.deletesafe:
                    DeleteSafe(account, (Safe)request.Item, reply);
                    break;
                case ItemChoiceType.getpasswordsyncids:
                    GetPasswordSyncIds(account, request.querysafeuuid, reply);
                    break;
                case ItemChoiceType.shortpasswordsrequest:
                    GetPasswords(account, (ShortPasswordInfos)request.Item, reply);
                    break;
                case ItemChoiceType.uploadpasswords:
                    UploadPasswords(account, (Safe)request.Item, reply);
                    break;
            }
            reply.Response.metadata.email = account.Email;
            return reply;
        }

        private static RequestType ParseRequest(string body)
        {
            if (!body.StartsWith(BODY_FIELD))
            {
                return null;
            }
            string xml = System.Uri.UnescapeDataString(body.Substring(BODY_FIELD.Length).Trim());
            try
            {
                return RequestSerializer.Deserialize(new StringReader(xml)) as RequestType;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        private Account SignIn(Authentification authentification, Reply reply)
        {
            Account account;
            if (authentification == null || authentification.username == null
                || !_accounts.TryGetValue(authentification.username, out account))
            {
                reply.Status(1, "No such user");
                return null;
            }
            if (account.Password != authentification.password)
            {
                reply.Status(2, "Wrong password");
                return null;
            }
            reply.Status(0, "Signed in");
            if (!account.EmailConfirmed)
            {
                reply.Status(106, "The email address is not confirmed yet");
            }
            return account;
        }

        private void CreateAccount(UserRequest userRequest, Reply reply)
        {
            if (userRequest.username == null || _accounts.ContainsKey(userRequest.username))
            {
                reply.Status(100, "The user name is taken");
                return;
            }
            var account = new Account
            {
                UserName = userRequest.username,
                Password = userRequest.password,
                Email = userRequest.email,
                ConfirmationToken = Guid.NewGuid().ToString("N")
            };
            _accounts.Add(account.UserName, account);
            reply.Status(101, "Account created");
            reply.Response.metadata.email = account.Email;
            SendMail(account, "Open " + _prefix + "confirm?token=" + account.ConfirmationToken + " to confirm your email address.");
        }

        private void ChangeAccount(Account account, UserRequest userRequest, Reply reply)
        {
            if (userRequest.deleteuserrequest)
            {
                _accounts.Remove(account.UserName);
                reply.Status(102, "Account deleted");
            }
            else if (userRequest.updateuserrequest)
            {
                if (userRequest.password != null)
                {
                    account.Password = userRequest.password;
                }
                if (userRequest.email != null)
                {
                    if (!userRequest.email.Contains("@") || _accounts.Values.Any(a => a != account && a.Email == userRequest.email))
                    {
                        reply.Status(105, "The email address is refused");
                    }
                    else
                    {
                        account.Email = userRequest.email;
                    }
                }
                reply.Status(108, "Account updated");
            }
        }

        private void ChangeAccountPassword(string userName, AccountPasswordRequest request, Reply reply)
        {
            Account account;
            if (userName == null || !_accounts.TryGetValue(userName, out account))
            {
                reply.Status(1, "No such user");
            }
            else if (request.requestpin == "true" && string.IsNullOrEmpty(request.newpassword))
            {
                account.Pin = RandomNumberGenerator.GetInt32(1000000).ToString("D6");
                SendMail(account, "Your PIN for a new password: " + account.Pin);
                reply.Status(110, "A PIN was sent");
            }
            else if (!string.IsNullOrEmpty(request.newpassword) && account.Pin != null && request.requestpin == account.Pin)
            {
                account.Password = request.newpassword;
                account.Pin = null;
                reply.Status(111, "Password changed");
            }
            else
            {
                reply.Status(112, "Wrong PIN");
            }
        }

        private static void CreateSafe(Account account, Safe safe, Reply reply)
        {
            if (safe.uuid == null || account.Safes.ContainsKey(safe.uuid))
            {
                reply.Status(201, "The safe exists already");
                return;
            }
            safe.passwordentries = null;
            account.Safes.Add(safe.uuid, safe);
            account.Entries.Add(safe.uuid, new List<PasswordEntry>());
            reply.Status(200, "Safe created");
        }

        private static void UpdateSafe(Account account, Safe safe, Reply reply)
        {
            Safe stored = FindSafe(account, safe.uuid);
            if (stored == null)
            {
                reply.Status(203, "No such safe");
                return;
            }
            stored.safename = safe.safename;
            stored.avatarid = safe.avatarid;
            stored.passwordhash = safe.passwordhash;
            stored.syncid = safe.syncid;
            reply.Status(202, "Safe updated");
        }

        private static void DeleteSafe(Account account, Safe safe, Reply reply)
        {
            if (FindSafe(account, safe.uuid) == null)
            {
                reply.Status(205, "No such safe");
                return;
            }
            account.Safes.Remove(safe.uuid);
            account.Entries.Remove(safe.uuid);
            reply.Status(204, "Safe deleted");
        }

        private static void GetPasswordSyncIds(Account account, string safeUuid, Reply reply)
        {
            if (FindSafe(account, safeUuid) == null)
            {
                reply.Status(301, "No such safe");
                return;
            }
            reply.Item(ItemsChoiceType.shortpasswordinfo, new ShortPasswordInfos
            {
                safeuuid = safeUuid,
                pwinfo = account.Entries[safeUuid].Select(e => new ShortPasswordInfo { uuid = e.uuid, syncid = e.syncid }).ToArray()
            });
            reply.Status(300, "Sync ids");
        }

        private static void GetPasswords(Account account, ShortPasswordInfos wanted, Reply reply)
        {
            Safe stored = FindSafe(account, wanted.safeuuid);
            if (stored == null)
            {
                reply.Status(303, "No such safe");
                return;
            }
            var uuids = new HashSet<string>((wanted.pwinfo ?? new ShortPasswordInfo[0]).Select(i => i.uuid));
            reply.Item(ItemsChoiceType.safe, new Safe
            {
                uuid = stored.uuid,
                safename = stored.safename,
                syncid = stored.syncid,
                avatarid = stored.avatarid,
                passwordhash = stored.passwordhash,
                passwordentries = account.Entries[stored.uuid].Where(e => uuids.Contains(e.uuid)).ToArray()
            });
            reply.Status(302, "Passwords");
        }

        private static void UploadPasswords(Account account, Safe upload, Reply reply)
        {
            Safe stored = FindSafe(account, upload.uuid);
            if (stored == null)
            {
                reply.Status(310, "No such safe");
                return;
            }
            List<PasswordEntry> entries = account.Entries[stored.uuid];
            PasswordEntry[] uploaded = upload.passwordentries ?? new PasswordEntry[0];
            string[] refused = uploaded
                .Where(u => !UploadCodes.ContainsKey(u.updateaction) || (u.updateaction == 3) == entries.Any(e => e.uuid == u.uuid))
                .Select(u => u.uuid).ToArray();
            if (refused.Length > 0)
            {
                reply.Status(310, "Refused entries: " + string.Join(", ", refused));
                return;
            }
            stored.syncid = upload.syncid;
            foreach (PasswordEntry entry in uploaded)
            {
                entries.RemoveAll(e => e.uuid == entry.uuid);
                if (entry.updateaction != 2)
                {
                    entries.Add(entry);
                }
                reply.Status(UploadCodes[entry.updateaction], "Entry " + entry.uuid + " applied");
            }
        }

        private static Safe FindSafe(Account account, string uuid)
        {
            Safe safe;
            return uuid != null && account.Safes.TryGetValue(uuid, out safe) ? safe : null;
        }

        private void SendMail(Account account, string text)
        {
            Console.WriteLine("Mail to " + account.Email + ": " + text);
            lock (_mails)
            {
                _mails.Add(new Mail { To = account.Email, Text = text });
            }
        }
    }
}
