using System;
using System.Collections.Generic;
using System.Linq;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// Product container (shelf placement) service. Only FindAnyAll and CreateOrUpdate turn
    /// exceptions into a failed result; the other methods let exceptions escape.
    /// </summary>
    public class SeatService : ISeatService
    {
        public OperateResult<PageInfoResponseModel<ProductContainerModel>> FindAnyAll(FindAnyAllRequestModel findAnyAllRequestModel)
        {
            try
            {
                POSRestClient client = new POSRestClient();
                IDictionary<string, object> dic = ObjectToDictionaryHelper.ToDictionary(findAnyAllRequestModel);
                // The REST GET takes string values, so null properties are sent as empty strings
                // rather than left out.
                Dictionary<string, string> dictionary = dic.ToDictionary((KeyValuePair<string, object> k) => k.Key, (KeyValuePair<string, object> k) => (k.Value == null) ? "" : k.Value.ToString());
                OperateResult<PageInfoResponseModel<ProductContainerModel>> query = client.Get<PageInfoResponseModel<ProductContainerModel>>(UrlHelper.UrlProductContainerFindAnyAll, dictionary);
                return query;
            }
            catch (Exception ex)
            {
                return OperateResult<PageInfoResponseModel<ProductContainerModel>>.Fail(ex.Message, "Fail", null, null, null);
            }
        }

        public OperateResult<ProductContainerModel> GetContainerInfo(long id)
        {
            POSRestClient client = new POSRestClient();
            // The id is sent as the POST body, not as a URL parameter.
            OperateResult<ProductContainerModel> product = client.Post<long, ProductContainerModel>(UrlHelper.UrlGetProductContainerById, id, null);
            return product;
        }

        public OperateResult<object> CreateOrUpdate(CreateContainerRequestModel createContainerRequestModel)
        {
            try
            {
                POSRestClient client = new POSRestClient();
                OperateResult<object> query = client.Post<CreateContainerRequestModel, object>(UrlHelper.UrlProductContainerCreateOrUpdate, createContainerRequestModel, null);
                return query;
            }
            catch (Exception ex)
            {
                return OperateResult<object>.Fail(ex.Message, "Fail", null, null, null);
            }
        }

        public OperateResult<object> DeleteContainer(long id)
        {
            POSRestClient client = new POSRestClient();
            // Deletion also sends the bare id as the POST body.
            OperateResult<object> product = client.Post<long, object>(UrlHelper.UrlDeleteContainerById, id, null);
            return product;
        }

        public OperateResult<object> SetProductContainer(SetProductContainerRequestModel setProductContainerRequestModel)
        {
            POSRestClient client = new POSRestClient();
            OperateResult<object> product = client.Post<SetProductContainerRequestModel, object>(UrlHelper.UrlSetProductContainer, setProductContainerRequestModel, null);
            return product;
        }
    }



}
