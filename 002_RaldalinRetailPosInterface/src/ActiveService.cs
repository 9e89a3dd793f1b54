/*
 * Manages the POS registration. SoftActive derives a device number from the CPU ID, posts it with
 * an activation code to the register endpoint, and on success writes the returned model to the
 * registration file. GetActiveInfo reloads that file into the ActiveResponseModel property,
 * CheckActiveState loads it and asks the server whether the stored binding still holds, and
 * Deactive deletes the file. ActiveResponseModel is the shared state: GetActiveInfo fills it and
 * CheckActiveInfo reads it, so CheckActiveInfo must run only after a successful load.
 */
using System;
using Raldalin.RetailPos.Common;
using System.IO;

namespace Raldalin.RetailPos.Interface
{
    public class ActiveService : IActiveService
    {
        public bool CheckActiveState()
        {
            try
            {
                ActiveResponseModel activeinfo = GetActiveInfo();
                if (activeinfo != null)
                {
                    // CheckActiveInfo reads the property GetActiveInfo has just filled. Errors it
                    // rethrows land in the catch below and become false.
                    return CheckActiveInfo();
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public ActiveResponseModel ActiveResponseModel { get; set; } = null;      

        public ActiveResponseModel GetActiveInfo()
        {
            try
            {
                // Overwrites the cached model on every successful load. If loading throws, the
                // property keeps its previous value and null is returned.
                ActiveResponseModel = RetailPos.Common.Xml.XmlHelper.LoadFileToModel<ActiveResponseModel>(PathHelper.PathRegInfo);
                return ActiveResponseModel;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public OperateResult<ActiveResponseModel> SoftActive(string ActiveCode)
        {
            string cpu = SystemInfo.GetCpuID();
            // 设备编号，16MD5
            string DeviceNo = MD5.EncryptOutputBase64String(cpu).ToUpper();
            // Only the first 16 characters are kept, and a shorter string is used whole.
            if (DeviceNo.Length > 16) DeviceNo = DeviceNo.Substring(0, 16);

            ActiveRequestModel request = new ActiveRequestModel
            {
                RegisterNo = ActiveCode,
                DeviceNo = DeviceNo
            };

            try
            {
                POSRestClient client = new POSRestClient();
                OperateResult<ActiveResponseModel> activeResult = client.Post<ActiveRequestModel, ActiveResponseModel>(UrlHelper.UrlStoreRegister, request, null);
                if (activeResult != null && activeResult.Successed)
                {
                    string settingsModelToXml = RetailPos.Common.Xml.XmlHelper.ModelToXml<ActiveResponseModel>(activeResult.Data);

                    //保存文件
                    RetailPos.Common.Xml.XmlHelper.SaveXml(settingsModelToXml, PathHelper.PathRegInfo);
                    // Reloads from the file just written, so ActiveResponseModel matches what was
                    // saved.
                    GetActiveInfo();
                    return activeResult;
                }
                else
                {
                    return OperateResult<ActiveResponseModel>.Fail(activeResult.Message, "Fail", null, null, null);
                }
            }
            catch (Exception ex)
            {
                 // Only the message is carried into the new exception.
                 throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 校验数据库注册信息 
        /// </summary>
        public bool CheckActiveInfo()
        {
            CheckActiveInfoRequestModel request = new CheckActiveInfoRequestModel();
            // Requires ActiveResponseModel to be loaded first. A null model throws here, before
            // the try block.
            request.PosNo = ActiveResponseModel.PosNo;
            request.DeviceNo = ActiveResponseModel.DeviceNo;
            request.RegisterNo = ActiveResponseModel.RegisterNo;
            request.StoreId = ActiveResponseModel.StoreId;

            try
            {
                POSRestClient client = new POSRestClient();
                OperateResult<object> activeResult = client.Post<CheckActiveInfoRequestModel, object>(UrlHelper.UrlCheckBindStoresRegister, request, null);
                if (activeResult != null && activeResult.Successed)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void Deactive()
        {
            // The cached ActiveResponseModel is not cleared, so it keeps the old values until
            // GetActiveInfo runs again.
            File.Delete(PathHelper.PathRegInfo);
        }
    }
}
