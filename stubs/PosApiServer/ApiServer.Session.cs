// Stand-in for the retail back-office REST API, for tests and local runs: till registration (always
// refused: it is the real back office's licence check), log-in with token issue, point rules, and the
// update file the program's update check reads at start.
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PosApiServer
{
    public partial class ApiServer
    {
        private const string RegistrationRefused =
            "This till cannot be registered with the stand-in back office: till registration is the licence check of the real back office.";

        private void RegisterSessionRoutes()
        {
            Map("POST", "Users/StoreRegister", r => ApiReply.Fail(RegistrationRefused, "NotRegistrable"));
            Map("POST", "Store/CheckBindStoresRegister", r => ApiReply.Fail(RegistrationRefused, "NotRegistrable"));
            Map("POST", "Users/LoginByAccount", Login);
            Map("POST", "Integral/GetAllIntegralSetting", r => ApiReply.Ok(db["integralSetting"]?.DeepClone() ?? new JObject()));
        }

        /// <summary>GET /fs/pos/Erp/Update.xml: the seed's "update" (the XmlUpdateInfo fields) as the XmlUpdateInfo document.</summary>
        private ApiReply UpdateFile() =>
            new ApiReply { Successed = true, Xml = JsonConvert.DeserializeXmlNode(db["update"].ToString(), "XmlUpdateInfo").OuterXml };

        /// <summary>LoginRequestModel → token in message, LoginResponseModel in data.</summary>
        private ApiReply Login(ApiRequest r)
        {
            string account = Str(r.Body, "LoginAccount")?.Trim();
            string password = Str(r.Body, "Password");
            if (string.IsNullOrEmpty(account)) return ApiReply.Fail("Enter the account.", "AccountRequired");
            if (string.IsNullOrEmpty(password)) return ApiReply.Fail("Enter the password.", "PasswordRequired");

            var user = Table("users").OfType<JObject>().FirstOrDefault(u => Str(u, "Account") == account);
            if (user == null || Str(user, "Password") != password)
                return ApiReply.Fail("Wrong account or password.", "LoginFailed");
            if (Long(user, "State") != 1)
                return ApiReply.Fail("This account is locked or logged out.", "AccountLocked");

            long companyId = Long(r.Body, "CompanyId") ?? 0, storeId = Long(r.Body, "StoreId") ?? 0;
            if (companyId != 0 && companyId != Long(user, "CompanyId"))
                return ApiReply.Fail("This account does not belong to the till's company.", "WrongCompany");
            var storeIds = (Str(user, "StoreLoginIds") ?? "").Split(',').Select(s => s.Trim()).ToList();
            if (storeId != 0 && !storeIds.Contains(storeId.ToString()))
                return ApiReply.Fail("This account may not log in at the till's store.", "WrongStore");
            var store = ById(Table("stores"), storeId != 0 ? storeId : long.TryParse(storeIds.FirstOrDefault(), out var first) ? first : (long?)null);
            if (store == null) return ApiReply.Fail("The account has no store to log in to.", "NoStore");

            string token = Guid.NewGuid().ToString("N");
            tokens[token] = (long)Long(user, "Id");
            user["LoginCount"] = (Long(user, "LoginCount") ?? 0) + 1;
            user["LastLoginTime"] = DateTime.Now;
            user["MachineNo"] = Str(r.Body, "MachineNo");

            var data = (JObject)user.DeepClone();
            data.Remove("Password");
            data["Store"] = store.DeepClone();
            data["CompanyName"] = Str(ById(Table("companies"), Long(user, "CompanyId")), "CompanyName");
            data["MachineNo"] = Str(r.Body, "MachineNo");
            data["MachineType"] = Field(r.Body, "MachineType")?.DeepClone();
            data["Language"] = Str(r.Body, "Language");
            data["Token"] = token;
            data["IsStoreNameExpire"] = Field(store, "EndTime")?.Type == JTokenType.Date && (DateTime)store["EndTime"] < DateTime.Now;
            data["PayStoreInfo"] = new JObject
            {
                ["StoreName"] = Str(store, "PayStoreName"),
                ["IsEquipmentBind"] = false,
                ["IsAllowedUse"] = true,
                ["IsPolymerization"] = false,
            };
            return ApiReply.Ok(data, token);
        }
    }
}
