/*
 * Wraps the product container endpoints: paged search, lookup by ID, create or update, delete, and
 * assigning products to a container. Each call makes a new POSRestClient and returns its result as
 * is. FindAnyAll and CreateOrUpdate turn thrown exceptions into failed results, while
 * GetContainerInfo, DeleteContainer and SetProductContainer let them reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface
{
    public class SeatService : ISeatService
    {
        public OperateResult<PageInfoResponseModel<ProductContainerModel>> FindAnyAll(FindAnyAllRequestModel findAnyAllRequestModel)
        {
            try
            {
                POSRestClient client = new POSRestClient();
                IDictionary<string, object> dic = ObjectToDictionaryHelper.ToDictionary(findAnyAllRequestModel);
                // Flattens the request object into query parameters, and a null property is sent
                // with an empty value.
                Dictionary<string, string> dictionary = dic.ToDictionary((KeyValuePair<string, object> k) => k.Key, (KeyValuePair<string, object> k) => (k.Value == null) ? "" : k.Value.ToString());
                return client.Get<PageInfoResponseModel<ProductContainerModel>>(UrlHelper.UrlProductContainerFindAnyAll, dictionary);
            }
            catch (Exception ex)
            {
                return OperateResult<PageInfoResponseModel<ProductContainerModel>>.Fail(ex.Message, "Fail", null, null, null);
            }
        }

        /// <summary>
        /// There is no try block, so client errors propagate, unlike in FindAnyAll.
        /// </summary>
        public OperateResult<ProductContainerModel> GetContainerInfo(long id)
        {
            POSRestClient client = new POSRestClient();
            return client.Post<long, ProductContainerModel>(UrlHelper.UrlGetProductContainerById, id, null);
        }

        public OperateResult<object> CreateOrUpdate(CreateContainerRequestModel createContainerRequestModel)
        {
            try
            {
                POSRestClient client = new POSRestClient();
                return client.Post<CreateContainerRequestModel, object>(UrlHelper.UrlProductContainerCreateOrUpdate, createContainerRequestModel, null);
            }
            catch (Exception ex)
            {
                return OperateResult<object>.Fail(ex.Message, "Fail", null, null, null);
            }
        }

        public OperateResult<object> DeleteContainer(long id)
        {
            POSRestClient client = new POSRestClient();
            return client.Post<long, object>(UrlHelper.UrlDeleteContainerById, id, null);
        }

        public OperateResult<object> SetProductContainer(SetProductContainerRequestModel setProductContainerRequestModel)
        {
            POSRestClient client = new POSRestClient();
            return client.Post<SetProductContainerRequestModel, object>(UrlHelper.UrlSetProductContainer, setProductContainerRequestModel, null);
        }
    }



}
