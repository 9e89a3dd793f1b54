/*
 * Handles operator login and the store settings fetched after it. Login reads the registration
 * through Api.ActiveService and posts the credentials. On success it keeps the returned user as
 * CurrentLoginUserInfo and the result message as Token, then starts a background fetch of the
 * points rules into AllIntegralSetting. GetParameters and UpdateParameters read and write server
 * parameters for the company taken from Api.LoginService, so they need a completed login. Failures
 * come back as failed OperateResult values and the server code is kept in ErrorCode; only the user
 * name is cached to a local XML file.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;
using System.Threading.Tasks;
using Raldalin.RetailPos.Common;
using System.IO;
using System.Linq;
using Raldalin.RetailPos.Common.Response;
using Xml = Raldalin.RetailPos.Common.Xml;

namespace Raldalin.RetailPos.Interface
{
    public class LoginService : ILoginService
    {
        public LoginResponseModel CurrentLoginUserInfo { get; set; } = new LoginResponseModel();

        public ImageSource CurrentBackImg
        {
            get
            {
                // A new Random is made on each read, so each access may return a different image.
                // Next(0, 4) yields 0 to 3, so List1 needs at least four entries.
                Random random = new Random();
                int index = random.Next(0, 4);
                return BackgroundDatas.List1[index];
            }
        }

        public string Token { get; set; }

        /// <summary>
        /// 保存缓存信息
        /// </summary>
        public void SaveCacheInfo(string user, string password)
        {
            // Only the user name goes into the cache; the password argument is not written.
            Xml.XmlCacheInfo caInfo = new Xml.XmlCacheInfo();
            caInfo.UserName = user;
            string loginxml = Xml.XmlHelper.ModelToXml(caInfo);

            Xml.XmlHelper.SaveXml(loginxml, PathHelper.PathLoginCache);
        }

        /// <summary>
        /// 获取缓存信息
        /// </summary>
        public Xml.XmlCacheInfo GetCacheInfo
        {
            get
            {
                //读取
                if (File.Exists(PathHelper.PathLoginCache))
                {
                    // Load errors are not caught here and reach the caller, while a missing file
                    // yields null.
                    return Xml.XmlHelper.LoadFileToModel<Xml.XmlCacheInfo>(PathHelper.PathLoginCache);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        public OperateResult<LoginResponseModel> Login(string user, string password)
        {
            try
            {
                // If no registration can be read, this is null and the next line throws. The catch
                // below turns that into a failed result carrying the exception message.
                ActiveResponseModel activeinfo = Api.ActiveService.GetActiveInfo();

                LoginRequestModel request = new LoginRequestModel();

                request.CompanyId = activeinfo.CompanyId;
                request.StoreId = activeinfo.StoreId;
                request.MachineNo = activeinfo.PosNo; //本机注册成功时返回的设备号（标记是哪一台POS机）
                request.LoginAccount = user;
                request.Password = password;
                request.MachineType = EMachineType.PC;
                request.LoginMode = ELoginMode.Password;
                // Any language other than CN is sent as en.
                request.Language = Api.LanguageService.CurrentLanguage == LanguageTypes.CN ? "zh-CN" : "en";

                POSRestClient client = new POSRestClient();
                OperateResult<LoginResponseModel> loginResult = client.Post<LoginRequestModel, LoginResponseModel>(UrlHelper.UrlLoginByAccount, request, null);
                if (loginResult.Successed)
                {
                    CurrentLoginUserInfo = loginResult.Data;
                    // The token is taken from the Message field of a successful result, not from
                    // Data.
                    Token = loginResult.Message;


                    // Not awaited, so Login returns before the points rules arrive. An exception
                    // thrown there stays inside the task and does not fail the login.
                    Task.Run(() =>
                    {
                        GetIntegralSettings();
                    });

                    return loginResult;
                }
                else
                {
                    // ErrorCode is written only on failure and never cleared, so after a later
                    // success it still holds the last failure's code.
                    ErrorCode = loginResult.Code;
                    return OperateResult<LoginResponseModel>.Fail(loginResult.Message, "Fail", null, null, null);
                }
            }
            catch (Exception ex)
            {
                return OperateResult<LoginResponseModel>.Fail(ex.Message, "Fail", null, null, null);
            }
        }

        /// <summary>
        /// 获取登陆错误代码
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// 获取参数
        /// </summary>
        public OperateResult<List<ParametersResponseModel>> GetParameters()
        {
            try
            {
                // Reads the logged-in user through Api.LoginService. Before login, Store may be
                // unset and this access throws, which the catch reports as a failed result.
                ParametersRequestModel request = new ParametersRequestModel
                {
                    CompanyId = Api.LoginService.CurrentLoginUserInfo.CompanyId,
                    StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id
                };
                POSRestClient client = new POSRestClient();

                IDictionary<string, object> dic = ObjectToDictionaryHelper.ToDictionary(request);

                // Turns the request's properties into query parameters, and a property whose value
                // is null is sent with an empty value.
                Dictionary<string, string> dictionary = dic.ToDictionary(k => k.Key, k => k.Value == null ? "" : k.Value.ToString());
                OperateResult<List<ParametersResponseModel>> parametersResult = client.Get<List<ParametersResponseModel>>(UrlHelper.UrlGetParameters, dictionary);
                if (parametersResult.Successed)
                {
                    return parametersResult;
                }
                else
                {
                    ErrorCode = parametersResult.Code;
                    return OperateResult<List<ParametersResponseModel>>.Fail(parametersResult.Message, "Fail", null, null, null);
                }
            }
            catch (Exception ex)
            {
                return OperateResult<List<ParametersResponseModel>>.Fail(ex.Message, "Fail", null, null, null);
            }
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        public OperateResult<List<ParametersResponseModel>> GetParameters(string Keys)
        {
            try
            {
                // Unlike the overload above, this sends KeyNames and leaves StoreId unset.
                ParametersRequestModel request = new ParametersRequestModel
                {
                    CompanyId = Api.LoginService.CurrentLoginUserInfo.CompanyId,
                    KeyNames = Keys
                };
                POSRestClient client = new POSRestClient();

                IDictionary<string, object> dic = ObjectToDictionaryHelper.ToDictionary(request);

                Dictionary<string, string> dictionary = dic.ToDictionary(k => k.Key, k => k.Value == null ? "" : k.Value.ToString());
                OperateResult<List<ParametersResponseModel>> parametersResult = client.Get<List<ParametersResponseModel>>(UrlHelper.UrlGetParameters, dictionary);
                if (parametersResult.Successed)
                {
                    return parametersResult;
                }
                else
                {
                    ErrorCode = parametersResult.Code;
                    return OperateResult<List<ParametersResponseModel>>.Fail(parametersResult.Message, "Fail", null, null, null);
                }
            }
            catch (Exception ex)
            {
                return OperateResult<List<ParametersResponseModel>>.Fail(ex.Message, "Fail", null, null, null);
            }
        }

        /// <summary>
        /// 修改参数
        /// </summary>
        public OperateResult<ParametersResponseModel> UpdateParameters(List<ParametersResponseModel> parameters)
        {
            try
            {
                POSRestClient client = new POSRestClient();
                // The whole list goes as one POST body and the reply is read as a single parameter
                // model. Failures here do not touch ErrorCode.
                OperateResult<ParametersResponseModel> updateParametersResult = client.Post<List<ParametersResponseModel>, ParametersResponseModel>(UrlHelper.UrlUpdateParameters, parameters, null);
                if (updateParametersResult.Successed)
                {
                    return updateParametersResult;
                }
                else
                {
                    return OperateResult<ParametersResponseModel>.Fail(updateParametersResult.Message, "Fail", null, null, null);
                }
            }
            catch (Exception ex)
            {
                return OperateResult<ParametersResponseModel>.Fail(ex.Message, "Fail", null, null, null);
            }
        }

        /// <summary>
        /// 获取积分规则
        /// </summary>
        public AllIntegralSettingResponseModel AllIntegralSetting { get; set; } = new AllIntegralSettingResponseModel();

        /// <summary>
        /// Runs on a worker thread started by Login. It posts an empty-string body and replaces
        /// AllIntegralSetting only on success, so a failed fetch keeps the previous or default
        /// rules. There is no try block, so errors propagate to whoever calls it.
        /// </summary>
        public void GetIntegralSettings()
        {
                POSRestClient client = new POSRestClient();
                OperateResult<AllIntegralSettingResponseModel> integralResult = client.Post<string, AllIntegralSettingResponseModel>(UrlHelper.UrlGetAllIntegralSetting, "", null);
                if (integralResult.Successed)
                {
                    AllIntegralSetting = integralResult.Data;
                }
        }
    }
}
