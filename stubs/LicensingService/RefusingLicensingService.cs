/*
 * Stand-in for the licensing service (a licence server) that QualeRoClient talks to. It can't be
 * had here, and it always refuses: not signed in, not licensed, credentials not valid, force sign-in
 * fails with an error message, no rights, no entitlement, surrender refused; records are accepted
 * but grant nothing. Each call it receives is kept in Calls (method name and arguments), so a run
 * shows what reached it. LicensingServiceHost serves it through the project's own ServiceProcessor
 * and binary protocol on a named pipe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QualeRo;

namespace Stubs.Licensing
{
    internal sealed class RefusingLicensingService : LocalService.ILicensingService
    {
        public const string Refusal = "refused by the licensing service stand-in";

        public readonly List<string> Calls = new List<string>();

        private void Called(string method, params object[] args)
        {
            lock (Calls)
                Calls.Add(method + "(" + string.Join(", ", args.Select(Show)) + ")");
        }

        private static string Show(object arg)
        {
            var map = arg as System.Collections.IDictionary;
            if (map != null)
                return "{" + string.Join(", ", map.Keys.Cast<object>().Select(k => k + "=" + Show(map[k]))) + "}";
            var list = arg as IEnumerable<string>;
            if (list != null && !(arg is string))
                return "[" + string.Join(", ", list) + "]";
            return Convert.ToString(arg, System.Globalization.CultureInfo.InvariantCulture);
        }

        public bool IsAuthenticated() { Called("IsAuthenticated"); return false; }
        public bool IsLicensed() { Called("IsLicensed"); return false; }
        public bool IsActive() { Called("IsActive"); return false; }
        public bool ValidateCredentials(string name, string value) { Called("ValidateCredentials", name, value); return false; }

        public ForceSignIn ForceSignIn(string name, string value, List<string> licenseKeys)
        {
            Called("ForceSignIn", name, value, licenseKeys);
            var result = new ForceSignIn();
            result.SetReturnCode(false);
            result.SetErrorMessage(Refusal);
            return result;
        }

        public void ClearSession() { Called("ClearSession"); }
        public void SignOut() { Called("SignOut"); }
        public string GetUserName() { Called("GetUserName"); return ""; }
        public string GetServerVersion() { Called("GetServerVersion"); return ""; }
        public string GetHostName() { Called("GetHostName"); return ""; }
        public int GetLicenseCount() { Called("GetLicenseCount"); return 0; }
        public int CountRights(string name, Dictionary<string, List<string>> values) { Called("CountRights", name, values); return 0; }
        public int CountEntitlements(string name, Dictionary<string, List<string>> values) { Called("CountEntitlements", name, values); return 0; }

        public Ticket RequestTicket(string name, Dictionary<string, List<string>> values)
        {
            Called("RequestTicket", name, values);
            var ticket = new Ticket();
            ticket.SetValid(false);
            ticket.SetMissingRightsMessage(Refusal);
            return ticket;
        }

        public Rights GetRights(string name)
        {
            Called("GetRights", name);
            var rights = new Rights();
            rights.SetListOfRightsAndDaysLeft(new Dictionary<string, double>());
            return rights;
        }

        public string GetLicenseKey(string name, string value) { Called("GetLicenseKey", name, value); return ""; }
        public bool CheckEntitlement(string name, string value, string option) { Called("CheckEntitlement", name, value, option); return false; }

        private static Entitlement NoEntitlement()
        {
            var entitlement = new Entitlement();
            entitlement.SetValid(false);
            entitlement.SetErrorMsg(Refusal);
            return entitlement;
        }

        public Entitlement GrantEntitlement(string name, string value, bool flag) { Called("GrantEntitlement", name, value, flag); return NoEntitlement(); }
        public Entitlement GetEntitlement(string name) { Called("GetEntitlement", name); return NoEntitlement(); }

        public void SaveLicenseRecord(string name, string value, string option, string detail, Dictionary<string, string> properties, List<string> items)
        {
            Called("SaveLicenseRecord", name, value, option, detail, properties, items);
        }

        public void CountRights(string name, Dictionary<string, string> properties) { Called("CountRights", name, properties); }
        public string GetMachineId() { Called("GetMachineId"); return ""; }
        public string GetSessionId() { Called("GetSessionId"); return ""; }
        public string GetUserSetting(string name) { Called("GetUserSetting", name); return ""; }
        public void SetStatus(string name) { Called("SetStatus", name); }

        public RunPermission GetRunPermission(string name, string value, string option)
        {
            Called("GetRunPermission", name, value, option);
            var permission = new RunPermission();
            permission.SetAllowed(false);
            permission.SetRefusalReason(Refusal);
            return permission;
        }

        public byte[] RenderServerImage(string type, string url, string layerId, double minx, double miny, double maxx, double maxy, string coordSystem, string imageType, int width, int height)
        {
            Called("RenderServerImage", type, url, layerId, minx, miny, maxx, maxy, coordSystem, imageType, width, height);
            return new byte[0];
        }

        public void SetFlag(string name, string value, bool flag) { Called("SetFlag", name, value, flag); }
        public void SetNumber(string name, string value, int number) { Called("SetNumber", name, value, number); }
        public void SetCount(string name, int count) { Called("SetCount", name, count); }
        public bool IsValid(string name) { Called("IsValid", name); return false; }

        public LicenseMigration MigrateLicenses(List<string> licenseKeys)
        {
            Called("MigrateLicenses", licenseKeys);
            var migration = new LicenseMigration();
            migration.ReturnCode(false);
            migration.ErrorMessage(Refusal);
            return migration;
        }

        public MXDepositInfo GetDepositInfo(string name, string value)
        {
            Called("GetDepositInfo", name, value);
            var info = new MXDepositInfo();
            info.SetHasMXDepositRight(false);
            return info;
        }

        public void RecordEvent(string name, string value, string option, string detail) { Called("RecordEvent", name, value, option, detail); }
    }
}
